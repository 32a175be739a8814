/// <summary>
/// Parsing helpers for saved data.
/// </summary>
public static class Helper
{
    /// <summary>
    /// Reads e.g. "0,1,2" as {0, 1, 2}; an empty string gives an empty array. A part that is not a
    /// number throws, so the callers can reset their data.
    /// </summary>
    public static int[] ParseStringToIntArray(string text, char separator = ',')
    {
        if (string.IsNullOrEmpty(text))
            return new int[0];

        string[] parts = text.Split(separator);
        int[] numbers = new int[parts.Length];

        for (int i = 0; i < parts.Length; i++)
        {
            numbers[i] = int.Parse(parts[i]);
        }

        return numbers;
    }
}
