// Stand-in for the add-in's hidden string table, which is absent: every id gives the fixed
// placeholder "#" + id. Nothing is decoded here and no plain text stands in for a hidden string.
namespace AppConstants
{
    public static class StringLookup
    {
        public static string GetString(int id)
        {
            return "#" + id;
        }

        public static bool ShouldSkip(int id)
        {
            return false;
        }
    }
}
