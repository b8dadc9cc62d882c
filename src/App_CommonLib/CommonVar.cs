/*
 * Holds one process-wide string, m_UID, which is empty until assigned; frmAbout shows it
 * read-only.
 */
namespace App_CommonLib
{
    public static class CommonVar
    {
        public static string m_UID = "";
    }
}
