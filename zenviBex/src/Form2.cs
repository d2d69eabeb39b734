/*
 * Launches a local catalog application and first brings its database and program files up to date
 * from the network. Form2_Load extracts any archives already on disk, starts a fade-in and runs
 * backgroundWorker1, whose DoWork does the real sequence: stop the running app, check the local
 * SQLite file, and, when a host name resolves, read XML feeds that decide whether a new database
 * zip (BajarBD/DescargarBD) or catalog zip (ActualizarNuevaVersion/DescargarCatalogo) must be
 * downloaded. If either download succeeds, both archives are unzipped before the app is started
 * again; on success the launcher kills its own launcher process and closes. DoWork reports numeric
 * codes that backgroundWorker1_ProgressChanged_1 both puts on the progress bar and turns into
 * list-box messages. The flags BajaBD, BajaCatalogo and curVersion, and the URLs swapped on feed
 * fallback, are the state these steps share.
 */
using MetroFramework.Forms;
using MetroFramework.Controls;
using System;
using System.IO;
using Microsoft.Win32;
using System.Net;
using System.Xml;
using System.Xml.XPath;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using zenviBex.ar.com.eltazo.www;
using ICSharpCode.SharpZipLib.Core;
using Kiosco;
using System.Globalization;


namespace zenviBex
{
    public partial class Form2 : MetroForm
    {
        /// <summary>
        /// Database helper; the extraction code logs caught exceptions through setErrorInterfaz,
        /// and CompletarMarcas runs its SQLite statements through it.
        /// </summary>
        BaseDeDatos objBD = new BaseDeDatos();
        List<string> _items = new List<string>();
        Version curVersion;


        /// <summary>
        /// Set only on the online path once the app has started; it decides whether the worker
        /// closes the launcher and this form.
        /// </summary>
        bool AbrioCatalogo = false;
        /// <summary>
        /// BajaBD and BajaCatalogo record successful downloads; if either is true, DoWork stops the
        /// app and unzips both archives before starting it again.
        /// </summary>
        bool BajaBD = false;
        bool BajaCatalogo = false;
        /// <summary>
        /// Flipped by notifyIcon1_Click so that alternate clicks show and hide the form.
        /// </summary>
        bool hidden = false;
        /// <summary>
        /// Seconds left for the timer5 countdown; each tick subtracts one, and at zero the worker
        /// is started again.
        /// </summary>
        int counter = 5;
        /// <summary>
        /// Built in code rather than by the designer; Form2_Load attaches fadeIn to it with a 10 ms
        /// interval.
        /// </summary>
        System.Windows.Forms.Timer t1 = new System.Windows.Forms.Timer();

        /// <summary>
        /// Countdown state for timer3, shown in lblHr and lblMin; notifyIcon1_Click resets it to 30
        /// seconds.
        /// </summary>
        public int seconds;
        public int minutes;
        public int hours;

        private static System.Diagnostics.Process[] processes;



        /// <summary>
        /// procName is the process name CerrarAplicacion kills, procNameLauncher the one
        /// CerrarLauncher kills, and ruta the executable AbrirAplicacion starts and whose file
        /// version is read.
        /// </summary>
        static string procName = "TRD";
        static string procNameLauncher = "TR";
        static string ruta = Path.GetFullPath(@"c:/Trama/TRD.exe");



        string NombreCatalogoComprimido = "TR.zip";
        string NombreEjecutable = "TRD";
        string NombreCarpeta = "Trama";
        string NombreBD = "trbd";
        /// <summary>
        /// Fallback feed and download settings; when the primary feed cannot be read, BajarBD and
        /// ActualizarNuevaVersion copy urlBD2 and urlLupa2 over urlBD and urlLupa for the rest of
        /// the form's life.
        /// </summary>
        string NombreRutaXML2 = Properties.Settings.Default.NombreRutaXML2;
        string NombreRutaXMLBD2 = Properties.Settings.Default.NombreRutaXMLBD2;
        string urlLupa2 = Properties.Settings.Default.urlLupa2;
        string urlBD2 = Properties.Settings.Default.urlBD2;


        /// <summary>
        /// Primary feed locations and download URLs read from settings; the feeds are XML documents
        /// with a root element named ourfancyapp.
        /// </summary>
        string NombreRutaXML = Properties.Settings.Default.NombreRutaXML;
        string NombreRutaXMLBD = Properties.Settings.Default.NombreRutaXMLBD;
        string urlLupa = Properties.Settings.Default.urlLupa;
        string urlBD = Properties.Settings.Default.urlBD;


        public Form2()
        {
            // Only builds the designer controls; the update work begins in Form2_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Returns true when a new database must be downloaded: when the fechabd date in the feed
        /// is later than the local .sqlite file's last write time, or when that file exists but is
        /// empty. It returns false when neither feed can be read or when the root element is not
        /// ourfancyapp.
        /// </summary>
        private bool BajarBD()
        {
            bool esNecesario = false;
            string fechabd = "";

            // Both readers are created up front, and the try around MoveToContent below is where
            // an unreachable or malformed primary feed shows up.
            XmlTextReader textReader = new XmlTextReader(NombreRutaXMLBD);
            textReader.DtdProcessing = DtdProcessing.Ignore;
            XmlTextReader textReader2 = new XmlTextReader(NombreRutaXMLBD2);
            textReader2.DtdProcessing = DtdProcessing.Ignore;
           
            try
            {
                textReader.MoveToContent();
            }
            catch (Exception)
            {
                try
                {
                    textReader2.MoveToContent();
                    // Switching urlBD together with the reader means DescargarBD later downloads
                    // from the secondary URL, so the database file always comes from the same
                    // source as the date it was compared with.
                    textReader = textReader2;

                    urlBD = urlBD2;
                }
                catch (Exception)
                {
                    // With both feeds unreadable, no download is asked for and the worker goes on
                    // with the local database.
                    return false;
                }
            }

            string elNodo = "";

            // Leemos el contenido
            // de nuestro XML
            if ((textReader.NodeType == XmlNodeType.Element) && (textReader.Name == "ourfancyapp"))
            {
                // Element nodes record their name and each following text node is filed under it;
                // only fechabd is kept, and a later fechabd overwrites an earlier one.
                while (textReader.Read())
                {
                    if (textReader.NodeType == XmlNodeType.Element)
                        elNodo = textReader.Name;
                    else
                    {
                        if ((textReader.NodeType == XmlNodeType.Text) && (textReader.HasValue))
                            switch (elNodo)
                            {
                                case "fechabd":
                                    fechabd = textReader.Value;
                                    break;
                                default:
                                    break;
                            }
                    }
                }

                // Controlamos la fecha de la base
                DateTime mfechabd;
                // The result of TryParse is ignored, so a missing or unparsable date leaves
                // DateTime.MinValue, which is never later than a write time; then only the
                // empty-file check below can request a download.
                DateTime.TryParse(fechabd, out mfechabd);

                // For a missing file, LastWriteTime returns the earliest file-time value rather
                // than throwing, so any parsed feed date compares as later and a download is
                // requested.
                FileInfo elBD = new FileInfo(@"c://" + NombreCarpeta + "//" + NombreBD + ".sqlite");
                DateTime fechaHora = elBD.LastWriteTime;
                if (mfechabd.CompareTo(fechaHora) > 0)
                {
                    esNecesario = true;
                }
                // A zero-length database forces a download even when the dates say the local copy
                // is current.
                if (elBD.Exists)
                {
                    if (elBD.Length == 0)
                    {
                        esNecesario = true;
                    }
                }
            }
            textReader.Close();
            textReader2.Close();
            return esNecesario;
        }

        /// <summary>
        /// Serializes the DataSet as UTF-16 XML into messenger.xml in the app folder, replacing any
        /// existing file; a null DataSet returns before the file is touched.
        /// </summary>
        private void WriteXmlToFile(DataSet thisDataSet)
        {
            if (thisDataSet == null) return;

            string FolderPath = "c://" + NombreCarpeta + "/messenger.xml";
            FileStream myFileStream = new FileStream(FolderPath, FileMode.Create);
            XmlTextWriter myXmlTextWriter = new XmlTextWriter(myFileStream, Encoding.Unicode);
            thisDataSet.WriteXml(myXmlTextWriter);
            myXmlTextWriter.Close();
        }

        private void MinimizoLaucher()
        {
            this.WindowState = FormWindowState.Minimized;
            this.Show();
        }

        /// <summary>
        /// Fetches a DataSet from the generated web-service proxy with the arguments "1" and "1"
        /// and writes it to messenger.xml; any exception, from the call or from the file write,
        /// gives false.
        /// </summary>
        public bool GrabandoWS()
        {
            bool Grabo = false;


            try
            {
                ar.com.eltazo.www.webservice_garmevia salida = new ar.com.eltazo.www.webservice_garmevia();

                DataSet resp = salida.listar_messenger("1", "1");
                WriteXmlToFile(resp);

                Grabo = true;
            }
            catch (Exception ex)
            {
                Grabo = false;
            }

            return Grabo;
        }

        private void backgroundWorker1_DoWork_1(object sender, DoWorkEventArgs e)
        {

            // Runs on the worker thread; every ReportProgress value below is a code that
            // backgroundWorker1_ProgressChanged_1 uses both as the bar position and to choose a
            // message, so the bar can move backward, for example from 36 to 34.
            BackgroundWorker worker = sender as BackgroundWorker;
            List<string> res = new List<string>();

            // The app is stopped before any download or extraction touches its folder, and stopped
            // again before unzipping.
            CerrarAplicacion();

            worker.ReportProgress(10);

            #region Creando de archivos de xml, contacto y directorio:
            try
            {
                res.Add("Creando de archivos");
            }
            catch (Exception ex)
            {
                worker.ReportProgress(9);
                _items.Add("Error_Al Crear de archivos");
            }
            #endregion
            #region Chequeo la integridad de la BD:

            bool err = false;
            try
            {
                #region NRO VERSION

                if (File.Exists(ruta))
                    curVersion = new Version(FileVersionInfo.GetVersionInfo(ruta).FileVersion);
                else
                    curVersion = new Version("1.0.0.0");
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }



            _items.Add("Integridad de archivos");
            worker.ReportProgress(20);

            // CheckBD needs the .sqlite file to exist and be larger than 1000 bytes; a missing or
            // smaller file only reports code 30, and the run goes on because the online path may
            // download a new one.
            if (!(err = CheckBD()))
            {
                worker.ReportProgress(30);
                res.Add("ERROR_No se encontro la base de artículos");
            }
            #endregion

            #region Conecto a internet

            // Only a DNS lookup of the configured host; each download below still handles its own
            // failures.
            if (Conectado())
            {
                res.Add("Internet Detectado");
                worker.ReportProgress(35);


                #region Guardo campos in xml y compruebo nueva base de datos


                // Code 43 means a download started, 45 success with BajaBD set, 44 a failed
                // download, and 36 that no new database was needed.
                if (BajarBD())
                {
                    // This control is changed from the worker thread, which works only because
                    // Form2_Load turned off the cross-thread check.
                    this.progressBar2.Visible = true;
                    worker.ReportProgress(43);
                    if (DescargarBD())
                    {
                        BajaBD = true;
                        res.Add("Descargo Nueva base desde Internet");
                        worker.ReportProgress(45);
                    }
                    else
                    {
                        worker.ReportProgress(44);
                    }
                }
                else
                    worker.ReportProgress(36);
                worker.ReportProgress(59);
                // 0 means an unreadable feed or a failed download (code 60), 1 no newer version
                // (61), and 2 a downloaded catalog (62).
                int resultado = ActualizarNuevaVersion();

                if (resultado == 0)
                {
                    worker.ReportProgress(60);
                }
                else
                {
                    if (resultado == 1)
                    {
                        worker.ReportProgress(61);
                    }
                    else
                    {
                        worker.ReportProgress(62);
                    }
                }
                #endregion

                #region Descomprimo y abro la BD y el Catalogo
                //descomprimir la Base de datos desde Internet a la BD local del Catalogo
                worker.ReportProgress(68);
                if (BajaBD || BajaCatalogo)
                {
                    // Any active alert window is closed before the app is stopped and its files
                    // are replaced.
                    if (frmAlerta.HayInstancia) frmAlerta.InstanciaActiva.Cerrar();
                    CerrarAplicacion();
                    // Extracts the catalog archive first and then the database archive; each step
                    // does nothing if its zip is absent.
                    DescomprimirTodo();
                }
                #region Abrir Catalogo
                // The app is started whether or not the update steps succeeded; if starting fails,
                // code 72 is shown and the launcher stays open.
                if (AbrirAplicacion())
                {
                    worker.ReportProgress(71);
                    AbrioCatalogo = true;
                }
                else
                {

                    worker.ReportProgress(72);
                }
                #endregion
                if (AbrioCatalogo)
                {
                    // On success the bar is filled, the launcher process is killed and this form
                    // is closed from the worker thread.
                    worker.ReportProgress(100);
                    CerrarLauncher();

                    this.Close();
                }

                #endregion
            }
            else
            {

                // Offline, no feeds are read and the local copy is started as it is.
                res.Add("ERROR_No existe conexión con internet!");
                worker.ReportProgress(34);
                #region Abrir Catalogo
                if (AbrirAplicacion())
                {
                    worker.ReportProgress(71);
                    CerrarLauncher();
                    this.Close();
                }
                else
                {

                    worker.ReportProgress(72);
                }
                #endregion
            }
            #endregion

            // RunWorkerCompleted receives this list of status strings in e.Result.
            e.Result = res;
        }

        private void DescomprimirTodo()
        {
            // Form2_Load calls this too, so archives still on disk from an earlier run are
            // extracted before the worker starts.
            DescomprimeCATALOGO();
            DescomprimeBD();
        }

        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {

        }
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Streams urlLupa into TR.zip in 32 KB chunks, replacing any existing file; true only when
        /// the stream reaches its end without an exception. On failure the part already written
        /// stays on disk.
        /// </summary>
        private bool DescargarCatalogo()
        {

            bool Descargo = false;

            try
            {
                WebClient wc = new WebClient();
                wc.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                string SALIDA = "c://" + NombreCarpeta + "//" + NombreCatalogoComprimido;

                using (Stream stream = wc.OpenRead(urlLupa))
                {
                    using (FileStream fs = new FileStream(SALIDA, FileMode.Create))
                    {
                        byte[] buffer = new byte[32768];
                        int bytesRead;

                        long totalBytesRead = 0;
                        // Without a Content-Length header, Convert.ToInt64 of null gives 0 and the
                        // progress update is skipped for the whole download.
                        long totalBytes = Convert.ToInt64(wc.ResponseHeaders["Content-Length"]);

                        string resPorcent = "";
                        while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            totalBytesRead += bytesRead;
                            fs.Write(buffer, 0, bytesRead);
                            #region para avanzar la progress bar
                            if (totalBytes > 0)
                            {
                                // Example: 5,000,000 of 20,000,000 bytes gives 0.25, formatted as
                                // 25%; replacing the percent sign with a space leaves "25 ", which
                                // Convert.ToInt32 reads as 25.
                                resPorcent = string.Format("{0:0%}", (double)totalBytesRead / totalBytes);
                                progressBar2.Value = Convert.ToInt32(resPorcent.Replace('%', ' '));
                            }
                            #endregion
                        }
                    }
                }
                Descargo = true;
            }
            catch (Exception ex)
            {

            }

            return Descargo;

        }
        /// <summary>
        /// Same download loop as DescargarCatalogo, writing to trbd2.zip from urlBD, which BajarBD
        /// may already have switched to the secondary URL.
        /// </summary>
        private bool DescargarBD()
        {

            bool Descargo = false;

            try
            {
                WebClient wc = new WebClient();
                wc.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                string SALIDA = "c://" + NombreCarpeta + "//" + NombreBD + "2.zip";

                using (Stream stream = wc.OpenRead(urlBD))
                {
                    using (FileStream fs = new FileStream(SALIDA, FileMode.Create))
                    {
                        byte[] buffer = new byte[32768];
                        int bytesRead;

                        long totalBytesRead = 0;
                        long totalBytes = Convert.ToInt64(wc.ResponseHeaders["Content-Length"]);

                        string resPorcent = "";
                        while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            totalBytesRead += bytesRead;
                            fs.Write(buffer, 0, bytesRead);
                            #region para avanzar la progress bar
                            if (totalBytes > 0)
                            {
                                // Same conversion as in DescargarCatalogo, for example 3 of 4
                                // bytes giving "75%" and then 75 on the spinner.
                                resPorcent = string.Format("{0:0%}", (double)totalBytesRead / totalBytes);
                                progressBar2.Value = Convert.ToInt32(resPorcent.Replace('%', ' '));
                            }
                            #endregion
                        }
                    }
                }
                Descargo = true;
            }
            catch (Exception ex)
            {

            }

            return Descargo;

        }

        /// <summary>
        /// Resolves the HostConexion setting through DNS; any exception, including an unknown host,
        /// returns false.
        /// </summary>
        public bool Conectado()
        {
            try
            {
                System.Net.Dns.GetHostEntry(Properties.Settings.Default.HostConexion);
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Only the file-name part of Archivo is used; that name is copied from Origen into
        /// Destino, which is created if needed, and an existing file is overwritten.
        /// </summary>
        static void SimpleFileCopy(string Archivo, string Origen, string Destino)
        {

            var fileName = System.IO.Path.GetFileName(Archivo);

            // Use Path class to manipulate file and directory paths.
            string sourceFile = System.IO.Path.Combine(Origen, fileName);
            string destFile = System.IO.Path.Combine(Destino, fileName);



            if (!System.IO.Directory.Exists(Destino))
            {
                System.IO.Directory.CreateDirectory(Destino);
            }


            System.IO.File.Copy(sourceFile, destFile, true);
        }
        /// <summary>
        /// Reads the version from the primary feed only, after refreshing curVersion, and returns
        /// true when the feed's version is newer; any read or parse error returns false.
        /// </summary>
        private bool BajarCatalogo()
        {
            if (File.Exists(ruta))
                curVersion = new Version(FileVersionInfo.GetVersionInfo(ruta).FileVersion);
            else
                curVersion = new Version("1.0.0.0");

            bool resNecesario = false;

            try
            {
                Version newVersion = null;
                string fechabd = "";

                XmlTextReader textReader = new XmlTextReader(NombreRutaXML);
                textReader.DtdProcessing = DtdProcessing.Ignore;
                textReader.MoveToContent();
                string elNodo = "";

                // Leemos el contenido
                // de nuestro XML
                if ((textReader.NodeType == XmlNodeType.Element) && (textReader.Name == "ourfancyapp"))



                    while (textReader.Read())
                    {
                        if (textReader.NodeType == XmlNodeType.Element)
                            elNodo = textReader.Name;
                        else
                        {
                            if ((textReader.NodeType == XmlNodeType.Text) && (textReader.HasValue))
                                switch (elNodo)
                                {
                                    case "version":
                                        // A malformed version string throws here and the catch
                                        // returns false. If the feed has no version node,
                                        // newVersion stays null, and Version.CompareTo(null)
                                        // returns 1, so no update is reported.
                                        newVersion = new Version(textReader.Value);
                                        break;
                                    case "fechabd":
                                        fechabd = textReader.Value;
                                        break;
                                    default:
                                        break;
                                }
                        }
                    }

                // Controlamos la versión
                if (curVersion.CompareTo(newVersion) < 0)
                {
                    resNecesario = true;
                }

            }
            catch (Exception ex)
            {
                resNecesario = false;
            }
            return resNecesario;
        }
        private string FileVersion(string elPath)
        {
            // Returns the file-version string from the file's version resource.
            return FileVersionInfo.GetVersionInfo(elPath).FileVersion;
        }
        /// <summary>
        /// Reads the version feed, falling back to the secondary feed and URL as BajarBD does, and
        /// downloads the catalog when the local version is older. It returns 0 on failure, 1 when
        /// already current and 2 after a successful download.
        /// </summary>
        private int ActualizarNuevaVersion()
        {
            int res = 0;
            try
            {
                Version newVersion = null;
                string fechabd = "";


                XmlTextReader textReader = new XmlTextReader(NombreRutaXML);
                textReader.DtdProcessing = DtdProcessing.Ignore;
                XmlTextReader textReader2 = new XmlTextReader(NombreRutaXML2);
                textReader2.DtdProcessing = DtdProcessing.Ignore;

                try
                {
                    textReader.MoveToContent();
                }
                catch (Exception ex)
                {
                    try
                    {
                        textReader2.MoveToContent();
                        textReader = textReader2;
                        urlLupa = urlLupa2;
                    }
                    catch (Exception ee)
                    {
                        // When both feeds are unreadable the result is 0, the same code as a
                        // failed download, so the user sees the catalog-update error message.
                        return 0;
                    }
                }


                string elNodo = "";

                // Leemos el contenido
                // de nuestro XML
                if ((textReader.NodeType == XmlNodeType.Element) && (textReader.Name == "ourfancyapp"))
                {
                    while (textReader.Read())
                    {
                        if (textReader.NodeType == XmlNodeType.Element)
                            elNodo = textReader.Name;
                        else
                        {
                            if ((textReader.NodeType == XmlNodeType.Text) && (textReader.HasValue))
                                switch (elNodo)
                                {
                                    case "version":
                                        newVersion = new Version(textReader.Value);
                                        break;
                                    case "fechabd":
                                        fechabd = textReader.Value;
                                        break;
                                    default:
                                        break;
                                }
                        }
                    }

                    string VersionCadena = File.Exists(ruta) ? FileVersion(ruta) : curVersion.ToString();
                    VersionCadena = VersionCadena.Replace(".", "");
                    // Controlamos la versión
                    if (curVersion.CompareTo(newVersion) < 0)
                    {
                        //Tengo que descargar la actualización de Catalogo
                        BajaCatalogo = DescargarCatalogo();
                        res = BajaCatalogo ? 2 : 0;
                    }
                    else
                    {
                        res = 1;
                    }
                }

                // Cerramos el stream
                textReader.Close();
                textReader2.Close();

            }
            catch (Exception ex)
            {
                res = 0;
            }
            return res;
        }

        /// <summary>
        /// Downloads one file over FTP in binary mode into LocalDirectory under the remote file's
        /// name. The local file is created before the request, so a failed transfer, whose
        /// exception is swallowed, leaves an empty or partial file.
        /// </summary>
        public static void DownloadFTP(string LocalDirectory, string RemoteFile, string Login, string Password)
        {
            string Return = ""; // Return Value from Funtion

            FtpWebRequest ftpClient = (FtpWebRequest)FtpWebRequest.Create(RemoteFile); // Create a Request Object
            ftpClient.Credentials = new NetworkCredential(Login, Password); // Config Login & Password
            ftpClient.KeepAlive = false; // This mean close connection after comming response
            ftpClient.Method = WebRequestMethods.Ftp.DownloadFile; // This mean we download a file ASCII , In WebRequestMethods.Ftp you can find all methods available
            ftpClient.UseBinary = true; // When you use UploadFile or DownloadFile mean in Binary Mode
            ftpClient.Proxy = null; // Why ? in my application I used only localhost when I Created FtpServer & Client
            ftpClient.EnableSsl = false; // If you have Certification

            int Length = 2048; // This is a File Buffer
            Byte[] Buffer = new Byte[Length];

            // Example: a directory of c:\dir\ and a remote file ending in /a.jpg give
            // c:\dir\a.jpg.
            LocalDirectory = Path.Combine(LocalDirectory, Path.GetFileName(RemoteFile)); // I want the same name in remote file 

            int iRead;

            using (FileStream LocalFile = new FileStream(LocalDirectory, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                try
                {

                    using (Stream stream = ftpClient.GetResponse().GetResponseStream())
                    {
                        iRead = stream.Read(Buffer, 0, Length);
                        while (iRead != 0)
                        {
                            LocalFile.Write(Buffer, 0, iRead);
                            iRead = stream.Read(Buffer, 0, Length);

                            Return += 1;
                        }
                    }

                }
                catch (Exception Ex)
                {
                }
            }

        }


        /// <summary>
        /// A missing file counts as deleted and returns true; only IOException turns into false,
        /// and other exceptions reach the caller.
        /// </summary>
        private static bool TryToDelete(string f)
        {
            try
            {
                File.Delete(f);
                return true;
            } // We found the files too fast! try later...
            catch (IOException)
            {
                return false;
            }
        }
        /// <summary>
        /// Parses a LIST response into the file names that must be fetched. Splitting on both CR
        /// and LF leaves empty strings between the two characters of each line break, and the s !=
        /// "" test skips them; a line shorter than 39 characters throws out of this method.
        /// </summary>
        private string[] GetFilesToDownload(string ftpList)
        {
            // In this function what we do ?: 
            // read the result of ftp List of filename, then
            // read all files in a directory and compare with ftpList
            // get the most late list of ftp and return it;

            string ClientDirectory = @"c:\Velvovia\Fotos";

            List<string> res = new List<string>();
            List<string> nombres = new List<string>();
            List<string> fechas = new List<string>();//Fecha modificacion de archivo
            string anio = "";
            string mes = "";
            string dia = "";


            char[] delim = { '\n', '\r' }; // This applied in StringSplitOptions
            string[] files = ftpList.Split(delim); // Make the result in a Array
            string dateTime = "";

            string fileName = "";
            foreach (String s in files)
                if (s != "")
                {
                    dateTime = s.Substring(0, 8); // This values depend really to your server configuration , you check yourself what retrieve information you need
                                                  // is a list result in format DDDDDDDDD HH:MM     UU file name
                    fileName = s.Substring(39, s.Length - 39); // First 39 digits is the other information that I don't need
                    fechas.Add(dateTime);
                    nombres.Add(fileName);
                }

            int Contador = 0;
            foreach (string s in nombres)
            {
                // Example: a date field 04-15-21 gives mes 04, dia 15 and anio 2021, which is
                // rebuilt as 15/04/2021.
                string fecha = fechas[Contador];
                mes = fecha.Substring(0, 2);
                dia = fecha.Substring(3, 2);
                anio = "20" + fecha.Substring(6, 2);

                fecha = dia + "/" + mes + "/" + anio;
                string path = Path.Combine(ClientDirectory, s);

                // The day/month/year string built above is parsed under es-ES; this changes the
                // culture of the calling thread for everything that runs on it later.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES", false);
                // Formateo el efecto que necesito
                fecha = string.Format("{0:d}", fecha);

                // For a missing local file, GetCreationTime returns the earliest file-time value
                // instead of throwing.
                DateTime dtCreated = File.GetCreationTime(path); //Fecha Modificacion del Archivo
                DateTime dtSetDate = Convert.ToDateTime(fecha);
                bool bExiste = File.Exists(path);


                if (dtCreated.CompareTo(dtSetDate) > 1)
                {
                    bExiste = false;
                }
                else
                {
                    // A local file created before the listing date is deleted and queued for
                    // download; names with no local file are queued by the bExiste test below.
                    if (dtCreated.CompareTo(dtSetDate) == -1)

                    {
                        TryToDelete(ClientDirectory + "\\" + s);
                        res.Add(s);
                    }
                }


                //Si la fecha es diferente continuo
                if (!bExiste)
                    res.Add(s);
                Contador++;
            }


            return res.ToArray();

        }

        /// <summary>
        /// Lists the remote photo folder, keeps only the names GetFilesToDownload selects and
        /// fetches each one into the local photo folder; any exception stops the remaining
        /// downloads without a message.
        /// </summary>
        public void BajarFotos()
        {
            try
            {
                string USER = "<ftp-user>";
                string Password = "<ftp-password>";
                string ftp = "ftp://ftp.fotos.example//public_html//FotosZenberio";
                string directorio = "c:\\Velvovia\\Fotos\\";
                FtpWebRequest clienteFTP = (FtpWebRequest)FtpWebRequest.Create(ftp);
                clienteFTP.Method = WebRequestMethods.Ftp.ListDirectoryDetails; // "LIST";
                clienteFTP.Proxy = null; // Why ? in my application I used only localhost when I Created FtpServer & Client
                clienteFTP.EnableSsl = false;
                clienteFTP.Credentials = new NetworkCredential(USER, Password);

                StreamReader reader = new StreamReader(clienteFTP.GetResponse().GetResponseStream());
                string filesList = reader.ReadToEnd();
                string[] files = GetFilesToDownload(filesList);


                foreach (string file in files)
                {
                    DownloadFTP(directorio, ftp + "/" + file, USER, Password);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Same steps for the brands subfolder; it saves into the same local folder as BajarFotos,
        /// so a file with the same name from either folder replaces the other.
        /// </summary>
        public void BajarFotosMarcas()
        {
            try
            {
                string USER = "<ftp-user>";
                string Password = "<ftp-password>";
                string ftp = "ftp://ftp.fotos.example//public_html//FotosZenberio//FotosMarcas";
                string directorio = "c:\\Velvovia\\Fotos\\";
                FtpWebRequest clienteFTP = (FtpWebRequest)FtpWebRequest.Create(ftp);
                clienteFTP.Method = WebRequestMethods.Ftp.ListDirectoryDetails; // "LIST";
                clienteFTP.Proxy = null; // Why ? in my application I used only localhost when I Created FtpServer & Client
                clienteFTP.EnableSsl = false;
                clienteFTP.Credentials = new NetworkCredential(USER, Password);

                StreamReader reader = new StreamReader(clienteFTP.GetResponse().GetResponseStream());
                string filesList = reader.ReadToEnd();
                string[] files = GetFilesToDownload(filesList);


                foreach (string file in files)
                {
                    DownloadFTP(directorio, ftp + "/" + file, USER, Password);
                }
            }
            catch (Exception ex)
            {

            }
        }



        /// <summary>
        /// Yes returns true and No returns false; Cancel sets _stop and also returns true, so the
        /// current file is still written while ProcessFileMethod ends the scan at the next file.
        /// </summary>
        private bool OverwritePrompt(string fileName)
        {
            DialogResult result = MessageBox.Show("Overwrite " + fileName, "Overwrite?", MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Cancel)
            {
                _stop = true;
                return true;
            }
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Read by ProcessFileMethod, which clears ContinueRunning on the scan arguments once it is
        /// set.
        /// </summary>
        private bool _stop;
        private void ProcessFileMethod(object sender, ScanEventArgs args)
        {
            if (_stop)
            {
                args.ContinueRunning = false;
            }
        }
        /// <summary>
        /// Extracts the whole zip with FastZip and an empty password; errors are logged through
        /// objBD and swallowed, so DescomprimeCATALOGO deletes the archive after this call whether
        /// or not extraction worked.
        /// </summary>
        public void Descomprimir(string strNombredelArchivoZipeado, string strNombredelaCarpetaaCrear)
        {
            try
            {
                FastZip fastZip = new FastZip();
                string password = "";
                fastZip.ExtractZip(strNombredelArchivoZipeado, strNombredelaCarpetaaCrear, password);
            }
            catch (Exception ex)
            {
                objBD.setErrorInterfaz(ex);
                System.Threading.Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Example: a 512-byte file returns false, and 1001 bytes or more returns true.
        /// </summary>
        private bool CheckBD()
        {
            bool res = false;
            FileInfo Bd = new FileInfo(@"c://" + NombreCarpeta + "//" + NombreBD + ".sqlite");
            if (Bd.Exists)//Si primero existe la BD
            {
                if (Bd.Length > 1000)
                {
                    res = true;
                }
            }
            return res;
        }

        /// <summary>
        /// Brings an existing database up to a set of data rules: it adds and fills Marcas2 if the
        /// column is missing, fills empty group codes, removes accents from names and, if needed,
        /// fills empty barcodes from brand names.
        /// </summary>
        private void CompletarMarcas()
        {
            bool res = false;
            FileInfo Bd = new FileInfo(@"c://" + NombreCarpeta + "//" + NombreBD + ".sqlite");
            if (Bd.Exists)//Si primero existe la BD
            {
                double totalpromos = 0;
                DataTable dt = objBD.GetDTLite("pragma table_info (Marcas)");
                try
                {

                    #region Agrego Marcas2 a Marcas

                    DataRow[] dr = dt.Select("name='Marcas2'");

                    if (dr.Length == 0)
                    {
                        objBD.SQLExecuteLite("ALTER TABLE Marcas ADD COLUMN Marcas2 varchar(50)  DEFAULT ''");
                        // Keeps the text before the first #: for ABC#12, LTRIM strips the
                        // characters of ABC12 and leaves #12, which replace then removes to give
                        // ABC; a description without # gets an empty pattern and stays unchanged.
                        objBD.SQLExecuteLite("update Marcas set marcas2=replace(descripcion, SUBSTR(LTRIM(descripcion,REPLACE(descripcion,'#','')),0) ,'')");
                    }
                    #endregion


                }
                finally
                {
                    if (dt != null) dt.Dispose();
                }

                // The subquery matches the same row by id, so each empty group code becomes the
                // article's own code.
                string sql = @"update articulos
                            set codigogrupoalternativo=(select a2.codigoarticulo from articulos a2 where articulos.id=a2.id)
                            where codigogrupoalternativo isnull
                            ";
                objBD.SQLExecuteLite(sql);

                // Runs on every row and replaces only uppercase accented vowels, for example ÁRBOL
                // becomes ARBOL, while lowercase accented letters stay unchanged.
                sql = @"update articulos 
                set nombre=
                (SELECT REPLACE( REPLACE( REPLACE( REPLACE( REPLACE 
                ((NOMBRE),'Á','A'), 'É','E'),'Í','I'),'Ó','O'),'Ú','U') 
                FROM ARTICULOS a where a.id=articulos.id )";
                objBD.SQLExecuteLite(sql);

                string query = "SELECT count( * ) as num " +
                          "  FROM articulos " +
                          "WHERE codigobarra ISNULL;";


                DataTable dtRes = objBD.GetDTLite(query);
                if (dtRes.Rows.Count > 0)
                    totalpromos = Convert.ToDouble(dtRes.Rows[0]["num"]);




                // Barcodes are filled only when more than one is empty; exactly one empty barcode
                // is left as it is.
                if (totalpromos > 1)
                {
                    sql = @"UPDATE articulos SET codigobarra = (SELECT marcas.descripcion FROM marcas
                                WHERE marcas.codigomarca = articulos.marcaid) WHERE codigobarra ISNULL";
                    objBD.SQLExecuteLite(sql);
                    res = true;
                }
            }

        }


        /// <summary>
        /// Extracts a zip entry by entry into outputFolder, skipping directory entries and any
        /// entry whose name contains .ini, and deletes the zip afterwards if asked. The password is
        /// set only when it is not empty.
        /// </summary>
        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile)))
            {
                if ((password != null) && (password != String.Empty))
                    s.Password = password;

                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = outputFolder;
                    string fileName = Path.GetFileName(theEntry.Name);
                    // create directory
                    if (directoryName != "")
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    if (fileName != String.Empty)
                    {
                        if (theEntry.Name.IndexOf(".ini") < 0)
                        {
                            string fullPath = directoryName + "/" + theEntry.Name;
                            // Removes a space after a slash; for example, an entry named " a.txt"
                            // in folder out becomes out/a.txt.
                            fullPath = fullPath.Replace("/ ", "/");
                            // Entries whose resolved path falls outside outputFolder, such as
                            // names that climb with .., are skipped.
                            if (!Path.GetFullPath(fullPath).StartsWith(Path.GetFullPath(directoryName))) continue;
                            string fullDirPath = Path.GetDirectoryName(fullPath);
                            if (!Directory.Exists(fullDirPath)) Directory.CreateDirectory(fullDirPath);

                            using (FileStream streamWriter = File.Create(fullPath))
                            {
                                var size = 2048;
                                var data = new byte[2048];
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                streamWriter.Close();
                                streamWriter.Dispose();
                            }
                        }
                    }
                }
                s.Close();
            }

            if (deleteZipFile)
                File.Delete(zipPathAndFile);
        }
        /// <summary>
        /// When trbd2.zip exists, it unzips it, deleting the zip, copies the extracted trbd2.sqlite
        /// over trbd.sqlite and removes the leftovers; if the archive holds no trbd2.sqlite, the
        /// copy throws, the error is logged and false is returned.
        /// </summary>
        private bool DescomprimeBD()
        {
            bool r = false;
            FileInfo Bd = new FileInfo(@"c://" + NombreCarpeta + "//" + NombreBD + "2.zip");
            if (Bd.Exists)//Si primero existe la BD
            {
                string RutaBD = @"c://" + NombreCarpeta + "//" + NombreBD + "2.sqlite";
                string FileName_DescargaBD = @"c://" + NombreCarpeta + "//" + NombreBD + "2.zip";

                FileInfo localfile = new FileInfo(RutaBD);
                FileInfo localfile2 = new FileInfo(FileName_DescargaBD);

                try
                {
                    // Passing true deletes the zip after extraction; the later Delete of
                    // localfile2 then finds no file, which FileInfo.Delete allows.
                    UnZipFiles(@"c://" + NombreCarpeta + @"/" + NombreBD + "2.zip", @"c:/" + @"/" + NombreCarpeta + @"/", "", true);
                    RutaBD = @"c://" + NombreCarpeta + "//" + NombreBD + ".sqlite";
                    localfile.CopyTo(RutaBD, true);

                    localfile.Delete();
                    localfile2.Delete();
                    localfile = null;
                    localfile2 = null;

                }
                catch (Exception ex)
                {
                    objBD.setErrorInterfaz(ex);
                    return false;
                }


                r = true;
            }
            return r;
        }
        /// <summary>
        /// Extracts TR.zip into the app folder and deletes it; if anything throws, the archive is
        /// still deleted so it is not extracted again on the next load.
        /// </summary>
        private void DescomprimeCATALOGO()
        {
            try
            {
                FileInfo localfile = new FileInfo(@"c://" + NombreCarpeta + "//" + NombreCatalogoComprimido);
                if (localfile.Exists)
                {
                    Descomprimir(@"c://" + NombreCarpeta + @"/" + NombreCatalogoComprimido, @"c://" + NombreCarpeta);
                    localfile.Delete();
                }
            }
            catch (Exception ex)
            {
                FileInfo localfile = new FileInfo(@"c://" + NombreCarpeta + "//" + NombreCatalogoComprimido);
                localfile.Delete();
            }
        }


        /// <summary>
        /// Copies every file of the source folder into the destination, overwriting existing ones
        /// and creating the destination if needed, and recurses into subfolders only when
        /// copySubDirs is true.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, true);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }


        public bool EnEjecucion()
        {
            // True when more than one process has this process's name, that is, another instance
            // is running.
            return System.Diagnostics.Process.GetProcessesByName(
            System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1;
        }


        /// <summary>
        /// Starts the executable at ruta; on any exception the message is shown in a box and false
        /// is returned.
        /// </summary>
        public bool AbrirAplicacion()
        {
            bool ret;

            try
            {
                System.Diagnostics.Process elProceso = new System.Diagnostics.Process();
                elProceso.StartInfo.FileName = ruta;
                elProceso.Start();
                ret = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ret = false;
            }
            return ret;
        }

        //Proceso a eliminar de este recurso            
        static void CerrarAplicacion()
        {
            // Kills every process named after procName; only NullReferenceException is caught, so
            // other failures, such as being denied access, reach the caller and inside DoWork end
            // the run.
            try
            {
                System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcessesByName(procName);
                foreach (System.Diagnostics.Process p in process)
                {
                    p.Kill();
                }
            }
            catch (NullReferenceException ex)
            {
            }
        }

        static void CerrarLauncher()
        {
            try
            {
                // Same as CerrarAplicacion but for the launcher process name.
                System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcessesByName(procNameLauncher);
                foreach (System.Diagnostics.Process p in process)
                {
                    p.Kill();
                }
            }
            catch (NullReferenceException ex)
            {
            }
        }

        private void copiarArchivos()
        {
            Thread worker;

            // The kill runs on a separate thread that is not waited for, so the delete below may
            // happen before it finishes.
            worker = new Thread(new ThreadStart(CerrarAplicacion));
            worker.IsBackground = true;
            worker.Start();

            Console.ForegroundColor = ConsoleColor.Blue;

            //Eliminar el archivo de version


            File.Delete(@"C:\" + NombreEjecutable + @"\" + NombreEjecutable + " .zip");

        }

        private void backgroundWorker1_ProgressChanged_1(object sender, ProgressChangedEventArgs e)
        {

            // Runs on the UI thread; the code becomes the bar position first, and codes without a
            // case, such as 100, only move the bar.
            progressBar1.Value = e.ProgressPercentage;

            switch (e.ProgressPercentage)
            {
                case 9:
                    listBox1.Items.Add("Creando archivos");
                    break;
                case 10:
                    listBox1.Items.Add("Generando archivos");
                    break;
                case 11:
                    break;
                case 20:
                    listBox1.Items.Add("Integridad de archivos");
                    break;
                case 30:
                    listBox1.Items.Add("ERROR_No se encontró base de artículos");
                    break;
                case 34:
                    listBox1.Items.Add("ERROR_No existe conexión con internet!");
                    break;
                case 35:
                    listBox1.Items.Add("Internet Detectado");
                    break;
                case 36:
                    listBox1.Items.Add("Base de Datos Actualizada");
                    break;
                case 37:
                    listBox1.Items.Add("Webservice");
                    break;
                case 38:
                    break;
                case 43:
                    listBox1.Items.Add("Descargando datos");
                    break;
                case 45://datos
                    listBox1.Items.Add("Descarga datos");
                    break;
                case 55://datos
                    listBox1.Items.Add("Descompresión Exitosa");
                    break;
                case 54:
                    listBox1.Items.Add("ERROR_AL Descomprimir Base desde Internet");
                    break;
                case 44: //datos
                    listBox1.Items.Add("ERROR_AL Descargar Base desde Internet");
                    break;
                case 59:
                    listBox1.Items.Add("Descargando catálogo...");
                    break;
                case 60:
                    listBox1.Items.Add("ERROR_AL Actualizar el catálogo");
                    break;
                case 61:
                    listBox1.Items.Add("No se encontraron nueva versiones");
                    break;
                case 62:
                    listBox1.Items.Add("Nueva versión del catálogo descargada");
                    break;
                case 68:
                    listBox1.Items.Add("Terminando de configurar la BD");
                    break;
                case 71:
                    listBox1.Items.Add("Catálogo Abierto");
                    break;
                case 72:
                    listBox1.Items.Add("ERROR_al abrir el catálogo");
                    break;
                case 73:
                    listBox1.Items.Add("Descargando Fotos");
                    break;
                case 74:
                    listBox1.Items.Add("Fotos Descargadas");
                    break;
                case 99:
                    listBox1.Items.Add("Desactivando Launcher");
                    break;

            }


        }

        private void backgroundWorker1_RunWorkerCompleted_1(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            // Runs on the UI thread before the form becomes visible, finishing archives left by an
            // earlier run before the worker checks for updates.
            DescomprimirTodo();
            // Lets the worker thread change progressBar2 and call Close without the cross-thread
            // check raising an exception; it must come before RunWorkerAsync.
            CheckForIllegalCrossThreadCalls = false;
            this.progressBar1.Maximum = 100;
            this.progressBar1.Step = 1;
            this.progressBar1.Value = 0;

            this.progressBar2.Maximum = 100;
            this.progressBar2.Value = 0;


            // Starting at zero and adding 0.02 every 10 ms reaches full opacity after about 50
            // ticks, so at least half a second.
            this.Opacity = 0;
            this.t1.Interval = 10;
            this.t1.Tick += new System.EventHandler(this.fadeIn);
            this.t1.Start();
            this.timer3.Enabled = false;

            this.minutes = 0;
            this.hours = 0;
            this.seconds = 0;
            for (int i = 0; i < 15; i++)
            {
                MetroTile tile = new MetroTile();
                tile.Height = 20;
                tile.Text = "Button " + i;
            }
            // Started last, so the bars and the fade are already set up when the first progress
            // code comes in.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Lowers opacity by 0.05 per tick, about 20 ticks, then stops t1 and closes the form.
        /// </summary>
        private void fadeOut(object sender, EventArgs e)
        {
            if (this.Opacity <= 0)
            {
                this.t1.Stop();
                this.Close();
            }
            else
                this.Opacity -= 0.05;
        }
        private void fadeIn(object sender, EventArgs e)
        {
            if (this.Opacity >= 1)
                this.t1.Stop();
            else
                this.Opacity += 0.02;
        }


        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void metroButton1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Random.Next(0, 13) returns 0 to 12, cast to a color style; timer2 sets Silver again
        /// every 5 seconds, so a random color lasts at most that long.
        /// </summary>
        private void Form2_Click(object sender, EventArgs e)
        {
            Random r1 = new Random();
            int rint = r1.Next(0, 13);
            this.metroStyleManager1.Style = (MetroFramework.MetroColorStyle)rint;
        }


        private void timer1_Tick(object sender, EventArgs e)
        {
        }
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        private void Form2_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the form instead of leaving it on the taskbar.
            if (FormWindowState.Minimized == this.WindowState)
                this.Hide();
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // Showing the form again restarts the timer3 countdown from 30 seconds.
            if (hidden) { timer3.Enabled = true; minutes = 0; hours = 0; seconds = 30; this.Show(); hidden = false; }
            else
            { this.Hide(); hidden = true; }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            this.metroStyleManager1.Style = MetroFramework.MetroColorStyle.Silver;
        }

        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void metroButton1_Click_1(object sender, EventArgs e)
        {

        }

        private void timer3_Tick(object sender, EventArgs e)
        {

            // Each second takes one second off; for example 0 h 1 min 0 s becomes 0 h 0 min 59 s.
            // At zero timer1 is turned off and 00 is shown, while timer3 keeps ticking.
            if (minutes == 0 && hours == 0 && seconds == 0)
            {
                //This prevents the suspension countdown from staying on hold
                this.timer1.Enabled = false;

                lblHr.Text = "00";
                lblMin.Text = "00";
            }
            else
            {
                if (seconds < 1)//If seconds is down to zero
                {
                    seconds = 59;
                    if (minutes == 0)//If Minutes is down to Zero
                    {
                        minutes = 59;
                        if (hours != 0)
                            hours--;
                    }
                    else
                    {
                        minutes--;
                    }
                }
                else
                {
                    seconds--;
                }
                lblHr.Text = hours.ToString();
                lblMin.Text = minutes.ToString();
            }
        }

        private void metroPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void timer4_Tick(object sender, EventArgs e)
        {
        }

        private void metroToggle1_Click(object sender, EventArgs e)
        {
        }

        private void Form2_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void timer5_Tick(object sender, EventArgs e)
        {
            // Starting from 5, the button shows 4, 3, 2 and 1; the tick that reaches 0 stops the
            // timer and starts the worker again. If the worker is still running, RunWorkerAsync
            // throws and the message box shows it.
            counter--;
            if (counter == 0)
            {
                try
                {
                    timer5.Stop();
                    metroButton1.Visible = false;

                    backgroundWorker1.RunWorkerAsync();

                }
                catch (Exception EX)
                {
                    MessageBox.Show(EX.Message);
                }
            }
            metroButton1.Text = "Cancelar en " + counter;

        }

        private void metroButton1_Click_2(object sender, EventArgs e)
        {
            // Stops the countdown and starts the app at once; CerrarLauncher runs after the launch
            // attempt whether or not it succeeded.
            timer5.Stop();

            counter = 0;
            if (AbrirAplicacion()) { CerrarLauncher(); }
            CerrarLauncher();


        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

    }
}
