using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Names.Attributes;
using Serilog;
using System;
using System.Reflection;

namespace de.ixvivia.Share.Objects.Objects
{
    public class EMailAdresse : EMailAdresseBase, IEMailAdresse
    {
        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            Ansprechperson?.UpdateEMailAdresse();
            // The contact takes its address, name and display from here: stored, or a contact
            // created by the mail intake keeps none of them.
            Ansprechperson?.WriteToDatabase();
        }
        /// <summary>
        /// Nur benutzt beim InitialImport, sonst ist nicht bekannt, ob es sich um Empfänger oder Absender handelt.
        /// <para>Liefert die E-Mail-Adresse aus der gegebenen Anzeige. Suchen/Aktualisieren benötigt etwas Zeit.</para>
        /// </summary>
        /// <param name="eMailAdresseDisplay">E-Mail bzw. "Name einer Ansprechperson" &lt;E-Mail&gt;</param>
        /// <returns>Objekt</returns>
        public static EMailAdresse AssureByEMailAdresse(string eMailAdresseDisplay)
        {
            if (string.IsNullOrEmpty(eMailAdresseDisplay)) return null;
            string address = extractAddress(eMailAdresseDisplay);
            EMailAdresse result = FindByEMailAdresse(address);
            if (result != null) return result;
            Ansprechperson ansprechperson = NewObject<Ansprechperson>(); // es wird automatisch Ansprechperson neu angelegt
            try
            {
                result = ansprechperson.NewComposition<EMailAdresse>(Names.Attributes.EMailAdresse.Ansprechperson);
                result.Adresse = address;
                result.WriteToDatabase(true);
            }
            catch (Exception ex)
            {
                Log.Error(ex, MethodBase.GetCurrentMethod()?.Name + ": ungültige E-Mail-Adresse " + address);
                ansprechperson.DeleteInDatabase();
                return null;
            }
            return result;
        }
        /// <summary>
        /// <para>Sucht die E-Mail-Adresse aus der gegebenen Anzeige.</para>
        /// </summary>
        /// <param name="eMailAdresseDisplay">E-Mail bzw. "Name einer Ansprechperson" &lt;E-Mail&gt;</param>
        /// <returns>Objekt</returns>
        public static EMailAdresse FindByEMailAdresse(string eMailAdresseDisplay)
        {
            if (string.IsNullOrEmpty(eMailAdresseDisplay)) return null;
            string address = extractAddress(eMailAdresseDisplay);
            string sql = "select x.* from " + TableName
                + " x where "
                + "x." + Names.Attributes.EMailAdresse.Adresse + "='" + address.ToSqlString() + "' order by x.Id";
            return ObjectUsingSql<EMailAdresse>(sql);
        }
        private static string extractAddress(string display)
        {
            if (string.IsNullOrEmpty(display)) return null;
            if (!display.Contains("<") && !display.Contains(">")) return display.Trim().ToLower();
            int start = display.IndexOf('<') + 1;
            int end = display.IndexOf('>', start);
            return end < 0
                ? display.Trim().ToLower()
                : display.Substring(start, end - start).Trim().ToLower();
        }
    }
}
