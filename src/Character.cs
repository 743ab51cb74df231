/// <summary>
/// Starting stats for one character, held in Menu's character array.
/// </summary>
[System.Serializable]
public class Character
{
    public float HP;
    public float ChakraVolume;
    public float ChakraSpeed;
}
