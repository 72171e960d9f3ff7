// Stand-in for the FDT 1.2 type library (Jigfdt.Fdt100) that the frame application hands in.
// Declarations only: the members the GUIs call. The frame stand-in (stubs/FdtFrame) implements them.
namespace Jigfdt.Fdt100
{
    /// <summary>The DTM business object as the frame sees it.</summary>
    public interface IDtm
    {
    }

    /// <summary>The frame's container of a DTM.</summary>
    public interface IFdtContainer
    {
    }

    /// <summary>Events a DTM sends to the frame.</summary>
    public interface IDtmEvents
    {
        bool OnErrorMessage(string systemTag, string errorMessage);
    }
}
