/*
 * Declares an empty File class in the LegacySystem.IO namespace; it has no members.
 */
namespace LegacySystem.IO
{
    public class File
    {
    }
}
