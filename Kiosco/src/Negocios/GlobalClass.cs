/*
 * Holds one application-wide string, empty at start, that any code can read or replace through
 * GlobalVar.
 */
namespace Kiosco.Negocios
{
    public static class GlobalClass
    {
        private static string m_globalVar = "";

        public static string GlobalVar
        {
            get { return m_globalVar; }
            set { m_globalVar = value; }
        }
    }
}
