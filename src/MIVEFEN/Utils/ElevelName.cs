namespace MIVEFEN.Utils
{
    /// <summary>
    /// Levels GameStarterAndEnder can load; each name is the level's own name.
    /// </summary>
    public enum ElevelName
    {
        Main
    }
}
