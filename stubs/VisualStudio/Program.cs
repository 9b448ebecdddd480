// Stand-in for Visual Studio as a host program (not the real IDE): it installs an add-in as Windows
// Installer does, loads it from its .AddIn manifest as Visual Studio does at start-up, and takes typed
// commands, each a user's act in the IDE.
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Linq;
using EnvDTE;
using Extensibility;

namespace VisualStudio
{
    public static class Program
    {
        const string Usage = "commands: install DLL | uninstall DLL | menus | exec NAME | save FILE | options | quit";

        static Dte _Dte;
        static XElement _Manifest;
        static object _AddIn;
        static string _ProgId;

        /// <summary>VisualStudio.exe [SOLUTION-FOLDER] [ADDIN-MANIFEST]</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            _Dte = new Dte(args.Length > 0 ? args[0] : Environment.CurrentDirectory);
            // Only the first manifest of one folder is loaded and its LoadBehavior is not read,
            // whereas Visual Studio searches several add-in folders and starts each add-in that
            // its manifest marks to load at start-up.
            var manifest = args.Length > 1 ? args[1] : Directory.EnumerateFiles(AddInFolder, "*.AddIn").FirstOrDefault();
            if (manifest != null && File.Exists(manifest))
            {
                _Manifest = XDocument.Load(manifest).Root;
                _ProgId = Element(_Manifest, "Addin", "FullClassName");
                _AddIn = Assembly.LoadFrom(Element(_Manifest, "Addin", "Assembly")).CreateInstance(_ProgId);
                Connect((IDTExtensibility2)_AddIn, _Dte, new AddIn(_ProgId));
                Console.WriteLine("Loaded " + _ProgId + " from " + manifest);
            }
            else
            {
                Console.WriteLine("No add-in installed in " + AddInFolder);
            }

            Console.WriteLine(Usage);
            Console.Write("> ");
            for (var line = Console.ReadLine(); line != null; Console.Write("> "), line = Console.ReadLine())
            {
                var words = line.Trim().Split(new[] { ' ' }, 2);
                var argument = words.Length > 1 ? words[1].Trim() : null;
                try
                {
                    switch (words[0])
                    {
                        case "": break;
                        case "install": Install(argument); break;
                        case "uninstall": Uninstall(argument); break;
                        case "menus": _Dte.Bars.Print(Console.Out); break;
                        case "exec": Exec(argument); break;
                        case "save": _Dte.Save(argument); Console.WriteLine("Saved " + argument); break;
                        case "options": Options(); break;
                        case "quit": Quit(); return;
                        default: Console.WriteLine(Usage); break;
                    }
                }
                catch (Exception error)
                {
                    Console.WriteLine(error);
                }
            }

            Quit();
        }

        /// <summary>Where installers write add-in manifests, and where Visual Studio finds them.</summary>
        public static string AddInFolder =>
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Microsoft", "MSEnvShared", "Addins")).FullName;

        /// <summary>Connects an add-in as Visual Studio does at start-up.</summary>
        public static void Connect(IDTExtensibility2 addIn, Dte dte, AddIn addInObject)
        {
            Array custom = new object[0];
            addIn.OnConnection(StandIn.Of<EnvDTE80.DTE2>(dte), ext_ConnectMode.ext_cm_Startup, StandIn.Of<EnvDTE.AddIn>(addInObject), ref custom);
            addIn.OnStartupComplete(ref custom);
        }

        static string Element(XElement root, string parent, string name) =>
            root.Descendants().First(e => e.Name.LocalName == parent).Descendants().First(e => e.Name.LocalName == name).Value;

        static void Install(string path)
        {
            var state = new Hashtable();
            foreach (var installer in Installers(path))
            {
                installer.Install(state);
            }

            using (var stream = File.Create(path + ".InstallState"))
            {
                new BinaryFormatter().Serialize(stream, state);
            }

            Console.WriteLine("Installed " + path + "; start again to load it");
        }

        static void Uninstall(string path)
        {
            Hashtable state;
            using (var stream = File.OpenRead(path + ".InstallState"))
            {
                state = (Hashtable)new BinaryFormatter().Deserialize(stream);
            }

            foreach (var installer in Installers(path))
            {
                installer.Uninstall(state);
            }

            File.Delete(path + ".InstallState");
            Console.WriteLine("Uninstalled " + path);
        }

        static Installer[] Installers(string path)
        {
            path = Path.GetFullPath(path);
            return Assembly.LoadFrom(path).GetTypes()
                .Where(type => typeof(Installer).IsAssignableFrom(type) && type.GetCustomAttributes(typeof(System.ComponentModel.RunInstallerAttribute), false).Length > 0)
                .Select(type =>
                {
                    var installer = (Installer)Activator.CreateInstance(type);
                    installer.Context = new InstallContext();
                    installer.Context.Parameters["AssemblyPath"] = path;
                    return installer;
                }).ToArray();
        }

        /// <summary>A menu click: the command runs only when its handler reports it enabled.</summary>
        static void Exec(string name)
        {
            var target = (IDTCommandTarget)_AddIn;
            name = name.StartsWith(_ProgId + ".") ? name : _ProgId + "." + name;
            var status = vsCommandStatus.vsCommandStatusUnsupported;
            object text = null;
            target.QueryStatus(name, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
            if ((status & vsCommandStatus.vsCommandStatusEnabled) == 0)
            {
                Console.WriteLine(name + " is not enabled");
                return;
            }

            object varIn = null, varOut = null;
            var handled = false;
            target.Exec(name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
            Console.WriteLine("Executed " + name);
        }

        /// <summary>Tools > Options: the page that the manifest names, in a dialog with OK, Cancel and Help.</summary>
        static void Options()
        {
            var page = (IDTToolsOptionsPage)Assembly.LoadFrom(Element(_Manifest, "SubCategory", "Assembly")).CreateInstance(Element(_Manifest, "SubCategory", "FullClassName"));
            var control = (System.Windows.Forms.Control)page;
            var dialog = new Form { Text = "Options", ClientSize = new System.Drawing.Size(control.Width + 12, control.Height + 48) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(dialog.ClientSize.Width - 249, control.Height + 15) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(dialog.ClientSize.Width - 168, control.Height + 15) };
            var help = new Button { Text = "Help", Location = new System.Drawing.Point(dialog.ClientSize.Width - 87, control.Height + 15) };
            help.Click += (sender, e) => page.OnHelp();
            control.Location = new System.Drawing.Point(6, 6);
            dialog.Controls.AddRange(new System.Windows.Forms.Control[] { control, ok, cancel, help });
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            page.OnAfterCreated(StandIn.Of<DTE>(_Dte));
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                page.OnOK();
                Console.WriteLine("Options saved");
            }
            else
            {
                page.OnCancel();
                Console.WriteLine("Options closed");
            }
        }

        /// <summary>Disconnects an add-in as Visual Studio does when it shuts down.</summary>
        public static void Disconnect(IDTExtensibility2 addIn)
        {
            // Visual Studio calls OnBeginShutdown before OnDisconnection when it shuts down; this
            // stub calls only OnDisconnection.
            Array custom = new object[0];
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        static void Quit()
        {
            if (_AddIn != null)
            {
                Disconnect((IDTExtensibility2)_AddIn);
            }
        }
    }
}
