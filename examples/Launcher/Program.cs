// Example launcher standing in for the host platform, which is not here: it sets GLOBAL.CONFIG and
// GLOBAL.gUsuario from settings (environment variables), sets the current folder to its own and opens the
// screen named on its command line, or prints the FenreVik audit report as the host's reports screen would.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuditaNETCoreFenreVik.BusinessLayer;
using AuditaNETFenreVik.Forms;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.Security.EntityObjects;

static class Program
{
    /// <summary>
    /// Printed to stderr whenever the arguments match no case of the switch, including when there
    /// are no arguments at all.
    /// </summary>
    const string Usage = "Uso: Launcher xANC110612 Guardata|AuditaNET [sesionId conexionSINF] | xANC720010 | auditoria <fechaInicio> <fechaFin> <porFechaTimbrado 0|1> <origen>";

    [STAThread]
    static int Main(string[] args)
    {
        // Relative paths opened by the screens then resolve against the launcher's folder rather
        // than the folder it was started from.
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        // This culture also governs the int.Parse calls below and any date or number parsing the
        // screens do. It is es-MX unless AUDITANET_CULTURE names another.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Environment.GetEnvironmentVariable("AUDITANET_CULTURE") ?? "es-MX");
        // This connection string is used only when AUDITANET_CONNECTION is not set.
        string conexion = Environment.GetEnvironmentVariable("AUDITANET_CONNECTION") ?? "Server=localhost;Port=3307;Database=auditanet;User ID=root;Password=;AllowUserVariables=true;SslMode=None;Allow Zero Datetime=true;Convert Zero Datetime=true";
        // DbSystem is read from the Database key of the same string, so the two settings always
        // name one database.
        GLOBAL.CONFIG = new CLS_Config99 { SystemConnectionString = conexion, DbSystem = new MySqlConnector.MySqlConnectionStringBuilder(conexion).Database };
        GLOBAL.gUsuario = new CLS_UsuarioInfo { Iniciales = Environment.GetEnvironmentVariable("AUDITANET_USER") ?? "ADM" };

        // With no arguments FirstOrDefault gives null, which matches no case and falls to the
        // usage message.
        switch (args.FirstOrDefault())
        {
            // With only the screen name and no satellite, the when guard fails and the usage
            // message is printed.
            case "xANC110612" when args.Length >= 2:
                // The satellite name is matched ignoring case. An unknown name makes Enum.Parse
                // throw ArgumentException instead of printing usage.
                xANC110612 busqueda = new xANC110612 { CurrentSatellite = (xANC110012.SatelliteType)Enum.Parse(typeof(xANC110012.SatelliteType), args[1], true) };
                // The session id and SINF connection are set only as a pair, so a lone third
                // argument is ignored.
                if (args.Length >= 4)
                {
                    busqueda.SesionId = int.Parse(args[2]);
                    busqueda.stringConexionSINF = args[3];
                }
                Application.Run(busqueda);
                return 0;
            case "xANC720010":
                Application.Run(new AuditaNET.Forms.FenreVik.xANC720010());
                return 0;
            case "auditoria" when args.Length == 5:
                // Makes sure usp_RPT_AUDITANET_AUDITORIA_FENREVIK exists before it is called
                // below.
                new CLS_Reports_BAL().GetOrCreateReporteAuditoriaFenreVik();
                // The two dates and the origin are passed through as strings. The flag is parsed
                // with int.Parse, so "1" gives 1 and "si" throws FormatException.
                Hashtable valores = new Hashtable { { "@FHINICIO", args[1] }, { "@FHFIN", args[2] }, { "@PORFECHATIMBRADO", int.Parse(args[3]) }, { "@ORIGEN", args[4] } };
                DataTable reporte = SqlHelper.GetTableFromStoredProcedure("usp_RPT_AUDITANET_AUDITORIA_FENREVIK", valores, GLOBAL.CONFIG.SystemConnectionString);
                // Writes tab-separated output: the column names first, then one line per row with
                // each value converted by string.Join.
                Console.WriteLine(string.Join("\t", reporte.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in reporte.Rows)
                    Console.WriteLine(string.Join("\t", row.ItemArray));
                return 0;
            default:
                Console.Error.WriteLine(Usage);
                // Exit code 2 separates bad usage from the 0 returned by every handled case.
                return 2;
        }
    }
}
