using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Shimmy.Lib.Utils;

namespace Shimmy.Lib
{
    /// <summary>
    /// Provides functionality to manage plugin settings that are persisted in the registry.
    /// </summary>
    internal class SettingsManager
    {
        /// <summary>
        /// One shared instance serves every settings type, because the key path comes entirely from
        /// the type name and category and the class keeps no state of its own.
        /// </summary>
        private static readonly SettingsManager _Instance = new SettingsManager();

        public static SettingsManager Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// Persists the specified settings object to the registry.
        /// </summary>
        /// <typeparam name="T">The type of object to persist.</typeparam>
        /// <param name="objectToPersist">The settings object that should be persisted.</param>
        /// <param name="category">Used to batch settings together so that they can be accessed at a later date. Defaults to <see cref="string.Empty"/>.</param>
        /// <returns>Returns the object instance.</returns>
        public T Persist<T>(T objectToPersist, string category = null)
        {
            // The runtime type is used rather than T, so persisting a derived object through a
            // base-typed variable writes under the derived type's key.
            var keyPath = GetKeyPath(objectToPersist.GetType().FullName, category);

            // CreateSubKey opens the key if it already exists, so repeated saves overwrite values
            // in place, and values no longer produced by the object are left behind.
            using var specifiedKey = Registry.CurrentUser.CreateSubKey(keyPath);

            var dictionary = ReflectionUtils.ObjectToDictionary(objectToPersist);
            foreach (var entry in dictionary)
            {
                // Every value is stored as a registry string, so the restore side has to parse
                // each property back from text.
                specifiedKey.SetValue(entry.Key, entry.Value, RegistryValueKind.String);
            }

            return objectToPersist;
        }

        /// <summary>
        /// Restores a settings object, or sets its values to the defaults if the object has never been persisted.
        /// </summary>
        /// <typeparam name="T">The type of object to restore.</typeparam>
        /// <param name="objectToRestore">The instance of the settings object that should have its values populated.</param>
        /// <param name="category">Used to batch settings together so that they can be accessed at a later date. Defaults to <see cref="string.Empty"/>.</param>
        /// <returns>Returns the object instance.</returns>
        public T Restore<T>(T objectToRestore, string category = null)
        {
            var keyPath = GetKeyPath(objectToRestore.GetType().FullName, category);

            // The key is created even on a plain restore, so the first load of a never-saved type
            // leaves an empty key behind and restores nothing.
            using var specifiedKey = Registry.CurrentUser.CreateSubKey(keyPath);

            var values = GetValueDictionary(specifiedKey);
            ReflectionUtils.DictionaryToObject(objectToRestore, values);

            return objectToRestore;
        }

        /// <summary>
        /// Gets the value dictionary.
        /// </summary>
        /// <param name="registryKey">The registry key.</param>
        /// <returns>Returns a dictionary listing the value names and their string representations.</returns>
        private static IDictionary<string, string> GetValueDictionary(RegistryKey registryKey)
        {
            var valueDictionary = new Dictionary<string, string>();

            var valueNames = registryKey.GetValueNames();
            foreach (var valueName in valueNames)
            {
                // Each registry value is turned back into text with ToString, matching the string
                // kind written by Persist.
                valueDictionary.Add(valueName, registryKey.GetValue(valueName).ToString());
            }
            return valueDictionary;
        }

        /// <summary>
        /// Gets a string that represents the registry path used to store settings.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        /// <param name="category">The category.</param>
        /// <returns>Returns a string that represents the registry path to a settings object.</returns>
        private static string GetKeyPath(string typeName, string category)
        {
            // Settings live under the current user's hive, one subkey per full type name, for
            // example SOFTWARE\Microsoft\VisualStudio\10.0\Shimmy\Shimmy.Lib.GlobalSettings\.
            var keyPath = PluginEnvironment.Constants.SETTINGS_REG_KEY + @"\" + typeName + @"\";

            // A null or empty category adds no extra level, so both share the same key.
            if (!string.IsNullOrEmpty(category))
            {
                keyPath += category + @"\";
            }
            return keyPath;
        }
    }
}
