/*
 * Writes an XML add-in manifest into the shared Addins folder under the common application data
 * directory during an installer-based setup, and deletes it again on rollback or uninstall.
 * Install builds the manifest text through GetAddinManifest from a resource embedded in this
 * assembly. It fills in the path given as the "AssemblyPath" installer parameter along with
 * localized text, then records the written file's path in the install state. Rollback and
 * Uninstall read that saved path back and delete the file if it still exists, so both depend on
 * state that only a completed Install stores. Install rethrows its errors, while the other two
 * report them through HandleError and carry on.
 */
namespace Shimmy
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;
    using Shimmy.Lib;
    using Shimmy.Properties;

    /// <summary>
    /// Provides installation and removal functionality for the add-in manifest during project install or uninstall.
    /// </summary>
    [RunInstaller(true)]
    public class AddInInstaller : Installer
    {
        /// <summary>
        /// Install stores the manifest path under this key, and Rollback and Uninstall look it up
        /// under the same key, so all three must agree on it.
        /// </summary>
        const string MANIFEST_PATH_KEY = "ManifestPath";
        
        /// <summary>
        /// Relative to CommonApplicationData; Path.Combine appends it to that folder, and the
        /// trailing separator has no effect on the file path built later.
        /// </summary>
        const string ADDIN_INSTALL_SUBDIR = @"Microsoft\MSEnvShared\Addins\";

        string AssemblyPath
        {
            get { return Context.Parameters["AssemblyPath"]; }
        }

        string AddInManifestName
        {
            // The manifest name comes from the assembly's file name: "C:\Tools\Shimmy.dll" gives
            // "Shimmy.AddIn". GetAddinManifest uses the same name to find the embedded resource,
            // so the installed file name and the resource name must match.
            get { return Path.GetFileNameWithoutExtension(Context.Parameters["AssemblyPath"]) + ".AddIn"; }
        }

        /// <summary>
        /// Invokes when the installer is invoked by a MSI based installation.
        /// </summary>
        /// <param name="stateSaver">The state saver.</param>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);

            try
            {
                string installPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ADDIN_INSTALL_SUBDIR);

                var installDir = new DirectoryInfo(installPath);

                if (!installDir.Exists)
                {
                    // DirectoryInfo.Create also creates any missing parent folders along the path.
                    installDir.Create();
                }

                string addinPath = Path.Combine(installPath, AddInManifestName);

                string manifestContent = GetAddinManifest();
                // WriteAllText replaces any manifest of the same name that is already there.
                File.WriteAllText(addinPath, manifestContent);

                // The path is stored only after the write succeeds, so on failure Rollback finds
                // no path to delete.
                stateSaver.Add(MANIFEST_PATH_KEY, addinPath);
            }
            catch (Exception Ex)
            {
                // HandleError only does anything in DEBUG builds; the error is rethrown so the
                // install fails, and rolls back, rather than reporting success.
                HandleError(Ex);
                throw;
            }
        }

        /// <summary>
        /// Invokes when an installation has failed and needs to rollback.
        /// </summary>
        /// <param name="savedState">State of the saved.</param>
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
            
            try
            {
                // The value is the full manifest path that Install saved.
                string manifestPath = (string)savedState[MANIFEST_PATH_KEY];

                if (File.Exists(manifestPath))
                {
                    File.Delete(manifestPath);
                }
            }
            catch (Exception Ex)
            {
                HandleError(Ex);
            }
        }

        /// <summary>
        /// Invokes when an assembly is uninstalled.
        /// </summary>
        /// <param name="savedState">State of the saved.</param>
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);

            try
            {
                string manifestPath = (string)savedState[MANIFEST_PATH_KEY];

                if (File.Exists(manifestPath))
                {
                    File.Delete(manifestPath);
                }
            }
            catch (Exception Ex)
            {
                HandleError(Ex);
            }
        }

        string GetAddinManifest()
        {
            string assemblyPath = AssemblyPath;
            // Resource names take the form "{assembly name}.Manifest.{manifest name}", for example
            // "Shimmy.Manifest.Shimmy.AddIn". If no such resource exists, the stream is null,
            // XmlReader.Create throws, and Install fails through its catch.
            string resourceId = string.Format("{0}.Manifest.{1}", Assembly.GetExecutingAssembly().GetName().Name, AddInManifestName);
            string contents;

            using (Stream manifestStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceId))
            {
                var document = XDocument.Load(XmlReader.Create(manifestStream));

                // Every element below the root is visited, since each one is a child of some
                // descendant. Matching uses only LocalName, so the manifest's XML namespace does
                // not affect which elements are filled.
                foreach (XElement element in document.Descendants().Elements())
                {
                    switch (element.Name.LocalName)
                    {
                        case "Assembly":
                            element.SetValue(assemblyPath);
                            break;

                        case "FriendlyName":
                            element.SetValue(string.Format(Resources.Addin_FriendlyName, PluginEnvironment.Constants.PRODUCT_VERSION));
                            break;

                        case "Description":
                            element.SetValue(string.Format(Resources.Addin_Description, PluginEnvironment.Constants.PRODUCT_VERSION));
                            break;

                        case "AboutBoxDetails":
                            // Stamped with the year at install time, not at build time.
                            element.SetValue(string.Format(Resources.Addin_AboutBoxDetails, DateTime.Now.Year));
                            break;

                        case "Category":
                            // Category and SubCategory get their text in a Name attribute rather
                            // than as element content.
                            element.SetAttributeValue("Name", Resources.Addin_OptionsCategoryName);
                            break;

                        case "SubCategory":
                            element.SetAttributeValue("Name", Resources.Addin_OptionsSubCategoryName);
                            break;
                    }
                }

                // XDocument.ToString leaves out the XML declaration, so the file starts directly
                // with the root element.
                contents = document.ToString();
            }

            return contents;
        }

        /// <summary>
        /// The Conditional attribute removes every call to this method from non-DEBUG builds. It
        /// shows the full exception text and then offers to attach a debugger.
        /// </summary>
        [Conditional("DEBUG")]
        static void HandleError(Exception exception)
        {
            MessageBox.Show(exception.ToString());
            Debugger.Launch();
        }
    }
}
