using System.Runtime.InteropServices;

namespace PeldaRix
{
    /// <summary>
    /// What scripts reach through the add-in's COM automation object (API).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAddInVSTO
    {
        Map Map { get; }

        DataSets DataSets { get; }
    }

    /// <summary>
    /// The map as scripts see it; it has no members yet.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Map
    {
    }
}
