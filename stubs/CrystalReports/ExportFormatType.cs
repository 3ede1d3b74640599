// Stand-in for SAP Crystal Reports' CrystalDecisions.Shared.ExportFormatType (only the format the callers use).
namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat = 5
    }
}
