// Sustituto del catálogo TRD.exe que abre el lanzador: al iniciarse agrega
// "started <su versión de archivo>" a TRD.log, junto al exe, y termina.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace TRD
{
    static class Program
    {
        static void Main()
        {
            string exe = Assembly.GetExecutingAssembly().Location;
            string version = FileVersionInfo.GetVersionInfo(exe).FileVersion;
            File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "TRD.log"), "started " + version + Environment.NewLine);
        }
    }
}
