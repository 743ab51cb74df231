/*
 * Keeps three integers in PlayerPrefs under keys matching the property names; an unset key reads
 * as zero, selecting character 0.
 */
using UnityEngine;

public static class DataSaver
{
    public static int SelectedCharacter { get => PlayerPrefs.GetInt("SelectedCharacter"); set => PlayerPrefs.SetInt("SelectedCharacter", value); }

    public static int Record { get => PlayerPrefs.GetInt("Record"); set => PlayerPrefs.SetInt("Record", value); }

    public static int Money { get => PlayerPrefs.GetInt("Money"); set => PlayerPrefs.SetInt("Money", value); }
}
