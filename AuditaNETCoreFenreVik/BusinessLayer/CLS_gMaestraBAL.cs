using System;
using MySqlConnector;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;

namespace AuditaNETCoreFenreVik.BusinessLayer
{
    public class CLS_gMaestraBAL
    {
        /// <summary>
        /// Sets Origen on the SAT vouchers of one RFC. The RFC is matched as the emitter, or as the
        /// receiver when the origin is "Clientes" (the company invoiced them). Returns true when any
        /// voucher matched, false when the RFC has no vouchers.
        /// </summary>
        public bool UpdateCFDIs(string RFC, string Origen)
        {
            // La tabla de la maestra del SAT se resuelve por su nombre de cabecera; solo el nombre de
            // tabla va en el texto, los valores van como parametros.
            string sTablaMaestraSAT = new CLS_MAESTRA().GetHeaderTableName("gMaestraSAT");
            string sCampoRFC = string.Equals(Origen, "Clientes", StringComparison.OrdinalIgnoreCase) ? "RFCReceptor" : "RFCEmisor";

            string sQuery = string.Format("UPDATE `{0}` SET Origen = @Origen WHERE {1} = @RFC",
                                          sTablaMaestraSAT.Replace("`", "``"), sCampoRFC);

            using (MySqlConnection cnn = new MySqlConnection(LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString))
            using (MySqlCommand cmd = new MySqlCommand(sQuery, cnn))
            {
                cmd.Parameters.AddWithValue("@Origen", Origen ?? string.Empty);
                cmd.Parameters.AddWithValue("@RFC", (RFC ?? string.Empty).Trim());
                cnn.Open();
                // Con UseAffectedRows=false (valor por omision) se cuentan los renglones encontrados,
                // aunque ya tuvieran ese origen.
                return cmd.ExecuteNonQuery() > 0;
            }
        }
    }
}
