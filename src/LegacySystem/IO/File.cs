/*
 * Declares a File class in LegacySystem.IO that has no members.
 */
namespace LegacySystem.IO
{
    public class File
    {
    }
}
