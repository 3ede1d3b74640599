// Stand-in for the host's global module (LORVAVEX.PROCNASA.GLOBAL), its configuration object CLS_Config99
// and the logged-in user (gUsuario). The host (here the launcher or a test) fills them before opening a screen.
namespace LORVAVEX.PROCNASA
{
    using LORVAVEX.PROCNASA.BusinessLayer;
    using LORVAVEX.PROCNASA.Security.EntityObjects;

    public static class GLOBAL
    {
        /// <summary>The system database's configuration (SystemConnectionString is a MySqlConnector string).</summary>
        public static CLS_Config99 CONFIG { get; set; } = new CLS_Config99();

        /// <summary>The logged-in user.</summary>
        public static CLS_UsuarioInfo gUsuario { get; set; } = new CLS_UsuarioInfo();
    }
}

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>Connection settings of a project's system database.</summary>
    public class CLS_Config99
    {
        public string SystemConnectionString { get; set; } = string.Empty;
        public string DbSystem { get; set; } = string.Empty;
        public string LicenseSerial { get; set; } = string.Empty;
    }
}

namespace LORVAVEX.PROCNASA.Security.EntityObjects
{
    /// <summary>A user of the host.</summary>
    public class CLS_UsuarioInfo
    {
        public string Iniciales { get; set; } = string.Empty;
        public string Nombre { get; set; } = string.Empty;
    }
}
