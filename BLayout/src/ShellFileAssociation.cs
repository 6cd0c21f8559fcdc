/*
 * Reads and writes Windows file-type associations under HKEY_CLASSES_ROOT. A FileAssociation ties
 * an extension key to a class key named by Id, which holds the description, the DefaultIcon value
 * and the shell verbs, while ShellVerb and AssociatedIcon carry a verb's command and the icon
 * location. GetFileAssociation loads an existing association, and GetShellVerb parses a verb's
 * stored command back into application path and arguments. Register writes the class key tree
 * before pointing the extension at it, and Deregister or DeregisterVerb remove entries. Id,
 * Extension, Description and Icon must be set before Register or GetShellVerb is called.
 */
using System;
using Microsoft.Win32;

namespace BLayout
{
    /// <summary>
    /// Icon location written to DefaultIcon as "ResourcePath,IconIndex", e.g. "C:\app.exe,2".
    /// </summary>
    public class AssociatedIcon
    {
        public string ResourcePath;
        public int IconIndex;
        public AssociatedIcon(string resourcePath, int iconIndex)
        {
            ResourcePath = resourcePath;
            IconIndex = iconIndex;
        }
    }

    /// <summary>
    /// One shell verb: the command line is the quoted ApplicationPath followed by Arguments;
    /// IsDefault makes Register set it as the shell key's default verb.
    /// </summary>
    public class ShellVerb
    {
        public string ApplicationPath;
        public string ApplicationName;
        public string Arguments;
        public string Name;
        public string Description;
        public bool IsDefault;
        public ShellVerb(string name, string applicationPath, string arguments)
        {
            Name = name;
            ApplicationPath = applicationPath;
            Arguments = arguments;
            IsDefault = false;
        }
        public ShellVerb(string name, string applicationPath, string arguments,bool isDefault)
        {
            Name = name;
            ApplicationPath = applicationPath;
            Arguments = arguments;
            IsDefault = isDefault;
        }
    }

    public class FileAssociation
    {
        public string Id;
        public string Extension;
        public string Description;
        public AssociatedIcon Icon = new AssociatedIcon("",0);
        /// <summary>
        /// True only when GetFileAssociation found the marker value on the extension key; the
        /// public constructor always gives false.
        /// </summary>
        public readonly bool Registered;

        private FileAssociation(bool registered)
            : base()
        {
            Registered = registered;
        }

        public FileAssociation()
            : this(false)
        {
        }

        /// <summary>
        /// Adds a leading dot when absent: "txt" becomes ".txt", ".txt" is returned unchanged.
        /// </summary>
        private static string ValidExtension(string extension)
        {
            if (extension.StartsWith("."))
            {
                return extension;
            }
            else
            {
                return "." + extension;
            }
        }

        /// <summary>
        /// Quotes a bare %1 so paths with spaces stay one argument: "-o %1" becomes "-o \"%1\"".
        /// Arguments already holding "%1" in quotes, or with no %1, are returned unchanged.
        /// </summary>
        private static string ValidArguments(string arguments)
        {
            if (!arguments.Contains("\"%1\"") && arguments.Contains("%1"))
            {
                return arguments.Replace("%1", "\"%1\"");
            }
            else
            {
                return arguments;
            }
        }

        /// <summary>
        /// The extension counts as registered only when the marker value exists, and Id is read
        /// from that marker rather than from the extension's default value. Description and icon
        /// are then read from the class key; a DefaultIcon of "C:\app.exe,2" yields path
        /// "C:\app.exe" and index 2.
        /// </summary>
        public static FileAssociation GetFileAssociation(string extension)
        {
            extension = ValidExtension(extension);
            RegistryKey extensionKey = Registry.ClassesRoot.OpenSubKey(extension);
            bool isRegistered = extensionKey != null && extensionKey.GetValue("BVS15.conVisProject") != null;
            FileAssociation association =  new FileAssociation(isRegistered);
            association.Extension = extension;
            if (isRegistered)
            {
                association.Id = extensionKey.GetValue("BVS15.conVisProject").ToString();
                extensionKey.Close();
                extensionKey = Registry.ClassesRoot.OpenSubKey(association.Id);
                association.Description = extensionKey.GetValue("").ToString();
                RegistryKey iconKey = extensionKey.OpenSubKey("DefaultIcon");
                string[] iconPath = iconKey.GetValue("").ToString().Split(',');
                association.Icon.ResourcePath = iconPath[0];
                association.Icon.IconIndex = int.Parse(iconPath[1]);
                iconKey.Close();
                extensionKey.Close();
            }
            return association;
        }

        /// <summary>
        /// Returns the two folders above the file: "C:\Program Files\App\app.exe" splits into four
        /// parts and gives "Program Files\App". Paths with two parts or fewer give an empty string.
        /// </summary>
        public static string GetNameFromPath(string applicationPath)
        {
            string[] applicationPaths = applicationPath.Split('\\');
            if (applicationPaths.Length > 2)
            {
                return applicationPaths[applicationPaths.Length - 3] + "\\"
                    + applicationPaths[applicationPaths.Length - 2];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Splits a stored command into path and arguments. A quoted path ends at the next quote,
        /// so "\"C:\a b\x.exe\" \"%1\"" gives "C:\a b\x.exe"; an unquoted path ends at the first
        /// space. The remainder is trimmed and passed through ValidArguments.
        /// </summary>
        private static string[] ParseCommandLine(string commandLine)
        {
            string[] result = new string[2];
            int index;
            if (commandLine.StartsWith("\""))
            {
                index = commandLine.IndexOf("\"",1);
                result[0] = commandLine.Substring(1, index - 1);
            }
            else
            {
                index = commandLine.IndexOf(" ",1);
                result[0] = commandLine.Substring(0, index);
            }
            result[1] = ValidArguments(commandLine.Substring(index + 1).Trim());
            return result;
        }

        /// <summary>
        /// Reads the verb from the class key named by Id. IsDefault comes from comparing the shell
        /// key's default value with verbName. When the verb key is absent, the result keeps empty
        /// path, arguments and description, and ApplicationName stays null.
        /// </summary>
        public ShellVerb GetShellVerb(string verbName)
        {
            RegistryKey idKey = Registry.ClassesRoot.OpenSubKey(Id);
            RegistryKey shellKey = idKey.OpenSubKey("shell");
            RegistryKey verbKey;
            RegistryKey commandKey;
            bool verbExists;
            bool verbIsDefault;
            object defaultVerb = shellKey.GetValue("");
            verbIsDefault = defaultVerb != null && defaultVerb.Equals(verbName);
            verbKey = shellKey.OpenSubKey(verbName);
            verbExists = !(verbKey == null);
            shellKey.Close();
            idKey.Close();

            ShellVerb verb = new ShellVerb(verbName, "", "",verbIsDefault);
            object description = verbExists ? verbKey.GetValue("") : null;
            verb.Description = (description == null ? "" : description.ToString());

            if (verbExists)
            {
                commandKey = verbKey.OpenSubKey("command");
                string command = commandKey.GetValue("").ToString();
                commandKey.Close();
                verbKey.Close();
                string[] parsedCommand = ParseCommandLine(command);
                verb.ApplicationPath = parsedCommand[0];
                verb.Arguments = parsedCommand[1];
                verb.ApplicationName = GetNameFromPath(verb.ApplicationPath);
            }

            return verb;
        }

        /// <summary>
        /// Registers a non-default "open" verb with no arguments, giving the command "\"path\" ".
        /// </summary>
        public void Register(string applicationPath)
        {
            Register(new ShellVerb("open", applicationPath, ""));
        }

        /// <summary>
        /// Writes the class key first, then the extension key, so the extension only points to Id
        /// once its tree exists. The shell default is written only for a default verb, leaving any
        /// existing default otherwise. An empty Description removes the verb's default value
        /// instead of storing an empty string.
        /// </summary>
        public void Register(ShellVerb verb)
        {
            RegistryKey idKey = Registry.ClassesRoot.CreateSubKey(Id);
            idKey.SetValue("", Description);
            
            RegistryKey iconKey = idKey.CreateSubKey("DefaultIcon");
            iconKey.SetValue("", Icon.ResourcePath + "," + Icon.IconIndex);

            RegistryKey shellKey = idKey.CreateSubKey("shell");
            if (verb.IsDefault)
            {
                shellKey.SetValue("", verb.Name);
            }

            RegistryKey verbKey = shellKey.CreateSubKey(verb.Name);
            if (!string.IsNullOrEmpty(verb.Description))
            {
                verbKey.SetValue("", verb.Description);
            }
            else
            {
                verbKey.DeleteValue("", false);
            }

            RegistryKey commandKey = verbKey.CreateSubKey("command");
            commandKey.SetValue("", "\"" + verb.ApplicationPath + "\" " + ValidArguments(verb.Arguments));

            // The extension's default value and the marker value both receive Id;
            // GetFileAssociation relies on the marker.
            RegistryKey extensionKey = Registry.ClassesRoot.CreateSubKey(ValidExtension(Extension));
            extensionKey.SetValue("", Id);
            extensionKey.SetValue("BVS15.conVisProject", Id);

            idKey.Close();
            iconKey.Close();
            shellKey.Close();
            commandKey.Close();
            verbKey.Close();
            extensionKey.Close();
        }

        /// <summary>
        /// Works in two independent phases, each swallowing every exception: first clean the
        /// extension key, then remove the class key only if nothing still refers to it.
        /// </summary>
        public void Deregister()
        {
            // Delete entry in file extension key
            RegistryKey extensionKey;
            bool defaultFound;
            try
            {
                extensionKey = Registry.ClassesRoot.OpenSubKey(ValidExtension(Extension), true);
                if (extensionKey != null)
                {
                    // Deletes the "BVS15.conVisProject" marker value. When the extension key is
                    // missing, the loop below throws on null and the empty catch skips straight to
                    // the second phase.
                    extensionKey.DeleteValue("BVS15.conVisProject");
                }

                // The first remaining named value becomes the new default value
                defaultFound = false;
                // Promotes the first named value, so an extension still used by another handler
                // keeps a default; the empty-named default value itself is skipped.
                foreach (string valueName in extensionKey.GetValueNames())
                {
                    if (valueName.Length > 0)
                    {
                        extensionKey.SetValue("", extensionKey.GetValue(valueName));
                        defaultFound = true;
                        break;
                    }
                }

                // If no value remains, everything is deleted
                if (!defaultFound)
                    Registry.ClassesRoot.DeleteSubKeyTree(ValidExtension(Extension));
            }
            catch (Exception)
            {
            }

            // Verify if any other file extension point here, else delete everything
            try
            {
                int nbrFound = 0;
                // Scans every root class key for a value holding Id. The ProgID tree is removed only
                // when none is found, so other extensions that still point to it keep working.
                foreach (string subKeyName in Registry.ClassesRoot.GetSubKeyNames())
                {
                    RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(subKeyName);
                    foreach (string value in subKey.GetValueNames())
                    {
                        // Id.Equals only matches string values equal to Id, so binary or numeric
                        // values never count.
                        if (Id.Equals(subKey.GetValue(value)))
                        {
                            nbrFound++;
                        }
                    }
                }
                if (nbrFound <= 0)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(Id);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// CreateSubKey creates the class and shell keys if they are missing; a missing verb key
        /// makes DeleteSubKeyTree throw, and that exception is ignored.
        /// </summary>
        public void DeregisterVerb(string verbName)
        {
            RegistryKey idKey = Registry.ClassesRoot.CreateSubKey(Id);
            RegistryKey shellKey = idKey.CreateSubKey("shell");
            try
            {
                shellKey.DeleteSubKeyTree(verbName);
            }
            catch {}
            shellKey.Close();
            idKey.Close();
        }

    }
}
