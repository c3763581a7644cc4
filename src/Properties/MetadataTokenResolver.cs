namespace Properties
{
    internal static class MetadataTokenResolver
    {
        /// <summary>The type of this assembly that a metadata token names.</summary>
        internal static System.RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            return typeof(MetadataTokenResolver).Module.ResolveType(token).TypeHandle;
        }
    }
}

namespace Bootstrap
{
    internal static class NoOpHelper
    {
        /// <summary>Does nothing, as its name says.</summary>
        internal static void Prime()
        {
        }
    }
}
