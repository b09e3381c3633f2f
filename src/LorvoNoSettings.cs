/*
 * Static store for add-in preferences, backed by one XML file with one child element of the root
 * per setting. Load must run first; it fills in defaults from the application settings and may
 * rewrite the file. Getters and setters then work on the in-memory document under a private lock,
 * and nothing reaches disk until Save. Typed getters parse the stored text and fall back to 0,
 * false or a supplied default.
 */
using System;
using System.Xml.Linq;
using System.IO;
using System.Configuration;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Keeps preferences in memory as an XDocument mirrored to LorvoNo/settings.xml under the
    /// roaming AppData folder. Until Load succeeds, getters return null or defaults and setters do
    /// nothing.
    /// </summary>
    internal class LorvoNoSettings
    {
        /// <summary>
        /// Held for each single read, write or save of the document.
        /// </summary>
        private static readonly object SettingsLock = new object();
        private static XDocument document = null;
        private const string ApplicationDataFolder = "LorvoNo";
        private const string SettingsFileName = "settings.xml";
        /// <summary>
        /// Lets callers make a set followed by Save into one unit, as the alert dialogs do. Each
        /// call still takes SettingsLock inside it.
        /// </summary>
        public static readonly object SettingsPublicLock = new object();


        public static void Load()
        {
            string appDataFolderPath;
            try
            {
                // Uses the roaming AppData folder, falling back to the local one when that is
                // empty or throws. Save repeats the same steps, so both read and write one file.
                appDataFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (appDataFolderPath == null || appDataFolderPath.Length == 0)
                {
                    appDataFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                }
            }
            catch
            {
                appDataFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            string filePath = Path.Combine(appDataFolderPath, ApplicationDataFolder, SettingsFileName);
            try
            {
                bool createSettings = true;
                try
                {
                    // Charger le fichier de paramètres s'il existe, en créer un sinon.
                    if (File.Exists(filePath))
                    {
                        // Settings missing from the file are added from the defaults only in
                        // memory. The file on disk gains them at the next Save.
                        LorvoNoSettings.document = XDocument.Load(filePath);

                        // Ajouter les paramètres manquants par rapport aux paramètres existants
                        foreach (SettingsProperty settingsProperty in Properties.Settings.Default.Properties)
                        {
                            if (LorvoNoSettings.document.Root.Element(settingsProperty.Name) == null)
                            {
                                XElement settingElement = new XElement(settingsProperty.Name, Properties.Settings.Default[settingsProperty.Name]);
                                LorvoNoSettings.document.Root.Add(settingElement);
                            }
                        }
                        createSettings = false;
                    }
                }
                catch (Exception)
                {
                    // Il y a sûrement une erreur de syntaxe dans le fichier, on ignore et on en crée un nouveau                    
                    createSettings = true;
                }
                // Le fichier n'existe pas, on en génère un avec les valeurs par défaut
                if (createSettings)
                {

                    // Reached for a missing file and for any load error. The existing file is then
                    // overwritten with defaults, so values in an unreadable file are lost.
                    XElement root = new XElement("Settings");
                    foreach (SettingsProperty settingsProperty in Properties.Settings.Default.Properties)
                    {
                        root.Add(new XElement(settingsProperty.Name, Properties.Settings.Default[settingsProperty.Name]));
                    }
                    document = new XDocument(root);
                    // Creates the LorvoNo folder on first run and does nothing if it exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    document.Save(filePath);
                }
            }
            catch (Exception ex)
            {
                // Errors here, such as a folder that cannot be created, are only reported. The
                // document may then be null, or may hold defaults that were never written.
                System.Windows.Forms.MessageBox.Show("Error loading or creating settings file: " + ex.Message);
                Console.WriteLine("Error loading or creating settings file: " + ex.Message);
            }
        }

        public static void Save()
        {
            // Makes a save wait for any get or set that is in progress.
            lock (SettingsLock)
            {
                string appDataFolderPath;
                try
                {
                    appDataFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    if (appDataFolderPath == null || appDataFolderPath.Length == 0)
                    {
                        appDataFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    }
                }
                catch
                {
                    appDataFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                }
                string filePath = Path.Combine(appDataFolderPath, ApplicationDataFolder, SettingsFileName);
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    // If Load never produced a document, this throws a NullReferenceException. The
                    // catch below reports it like any other save failure.
                    LorvoNoSettings.document.Save(filePath);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error saving settings file: " + ex.Message);
                    Console.WriteLine("Error saving settings file: " + ex.Message);
                }
            }
        }

        public static object GetSetting(string propertyName)
        {
            lock (SettingsLock)
            {
                if (LorvoNoSettings.document != null && LorvoNoSettings.document.Root != null)
                {
                    // Returns the element text as a string, or null when the element is missing,
                    // so callers receive a string or null.
                    return LorvoNoSettings.document.Root.Element(propertyName)?.Value;
                }

                return null;
            }
        }

        public static void SetSetting(string propertyName, object value)
        {
            lock (SettingsLock)
            {
                if (LorvoNoSettings.document != null && LorvoNoSettings.document.Root != null)
                {
                    // Changes memory only; Save must be called to persist them.
                    XElement element = LorvoNoSettings.document.Root.Element(propertyName);
                    if (element != null)
                    {
                        // Existing elements store value.ToString(), so a bool becomes "True" or
                        // "False", while new elements written by XElement hold "true" or "false".
                        // bool.TryParse accepts both. A null value here throws.
                        element.Value = value.ToString();
                    }
                    else
                    {
                        // propertyName must be a valid XML name, or the XElement constructor
                        // throws.
                        LorvoNoSettings.document.Root.Add(new XElement(propertyName, value));
                    }
                }
            }
        }

        public static string GetStringSetting(string propertyName)
        {
            // An element present but empty gives "" rather than null.
            return GetSetting(propertyName) as string;
        }

        public static void SetStringSetting(string propertyName, string value)
        {
            SetSetting(propertyName, value);
        }

        public static bool GetBoolSetting(string propertyName, bool defaultValue = false)
        {
            bool returnValue;
            // A missing element, or text other than "true" or "false" in any case, returns
            // defaultValue. For example, "yes" gives the default.
            if (bool.TryParse((GetSetting(propertyName)?.ToString()), out returnValue))
            {
                return returnValue;
            }
            else
            {
                return defaultValue;
            }
        }

        public static void SetBoolSetting(string propertyName, bool value)
        {
            SetSetting(propertyName, value);
        }

        public static int GetIntSetting(string propertyName)
        {
            int returnValue;
            // Missing, non-numeric or out-of-range text returns 0. For example, "3000000000"
            // overflows int and gives 0, so a failure cannot be told apart from a stored zero.
            if (int.TryParse((GetSetting(propertyName)?.ToString()), out returnValue))
            {
                return returnValue;
            }else
            {
                return 0;
            }
        }

        public static ulong GetUInt64Setting(string propertyName)
        {
            ulong returnValue;
            // Text such as "-1" does not parse as ulong, so it also gives 0.
            if (ulong.TryParse((GetSetting(propertyName)?.ToString()), out returnValue))
            {
                return returnValue;
            }
            else
            {
                return 0;
            }
        }

        public static void SetIntSetting(string propertyName, int value)
        {
            SetSetting(propertyName, value);
        }
        public static void SetUInt64Setting(string propertyName, ulong value)
        {
            SetSetting(propertyName, value);
        }

        public static long GetLongSetting(string propertyName)
        {
            // Like the int getter, any missing or unparsable value returns 0.
            long returnValue;
            if (long.TryParse((GetSetting(propertyName)?.ToString()), out returnValue))
            {
                return returnValue;
            }
            else
            {
                return 0;
            }
        }

        public static void SetLongSetting(string propertyName, long value)
        {
            SetSetting(propertyName, value);
        }
    }
}
