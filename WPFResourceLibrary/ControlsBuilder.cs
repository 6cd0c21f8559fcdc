using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;

namespace WPFResourceLibrary
{
    /// <summary>
    /// Makes the library's styles and templates available to WPF content hosted in Windows Forms.
    /// </summary>
    public static class ControlsBuilder
    {
        private static ResourceDictionary themes;

        /// <summary>
        /// Creates the WPF Application if there is none (it then lives until an explicit shutdown)
        /// and merges the embedded Themes\*.xaml dictionaries into Application.Current.Resources,
        /// once. Styles and templates are looked up there by key, so this runs before any ROI,
        /// panel or adorner is built.
        /// </summary>
        public static void EnsureApplicationResources()
        {
            if (Application.Current == null)
                new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            if (themes == null)
            {
                themes = new ResourceDictionary();
                Assembly assembly = typeof(ControlsBuilder).Assembly;
                foreach (string name in assembly.GetManifestResourceNames())
                {
                    if (!name.StartsWith("WPFResourceLibrary.Themes.") || !name.EndsWith(".xaml"))
                        continue;
                    using (Stream stream = assembly.GetManifestResourceStream(name))
                        themes.MergedDictionaries.Add((ResourceDictionary)XamlReader.Load(stream));
                }
            }
            if (!Application.Current.Resources.MergedDictionaries.Contains(themes))
                Application.Current.Resources.MergedDictionaries.Add(themes);
        }
    }
}
