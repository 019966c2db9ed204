using RCPDataExporter.DTO;

namespace RCPDataExporter.Export.Impl
{
    public partial class ExportSymfoniaKpImpl : IExportStrategy
    {
    }
}
