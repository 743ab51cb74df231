/*
 * Holds the character list; Program fills it with two entries.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public Character[] _characters;
}
