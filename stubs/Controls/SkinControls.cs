// Stand-in for the DotNetSkin.SkinControls library (a commercial skinning library with no served
// package). Only the members the callers use: the skinned button and radio button behave as the
// plain Windows Forms controls they derive from, and SkinImage paints one rectangle of an image.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace DotNetSkin.SkinControls
{
    public class SkinButton : Button
    {
    }

    public class SkinRadioButton : RadioButton
    {
    }

    /// <summary>
    /// Paints the part SkinRect of the image named by SkinString, stretched over the control.
    /// SkinString is a file path or a pack-style "/Assembly;component/folder/file.png" name, which
    /// is read from that assembly's "Assembly.g" resources or from the file beside the program.
    /// </summary>
    public class SkinImage : Control
    {
        private string _skinString = "";
        private Rectangle _skinRect = Rectangle.Empty;
        private Image _image;

        public SkinImage()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public string SkinString
        {
            get { return _skinString; }
            set { _skinString = value ?? ""; _image = LoadImage(_skinString); Invalidate(); }
        }

        public Rectangle SkinRect
        {
            get { return _skinRect; }
            set { _skinRect = value; Invalidate(); }
        }

        private static Image LoadImage(string name)
        {
            try
            {
                if (File.Exists(name))
                    return Image.FromFile(name);
                int sep = name.IndexOf(";component/", StringComparison.OrdinalIgnoreCase);
                if (sep < 0)
                    return null;
                string assemblyName = name.Substring(0, sep).TrimStart('/');
                string path = name.Substring(sep + ";component/".Length);
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (!asm.GetName().Name.Equals(assemblyName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (Array.IndexOf(asm.GetManifestResourceNames(), assemblyName + ".g.resources") >= 0)
                    {
                        Stream s = new ResourceManager(assemblyName + ".g", asm).GetStream(path.ToLowerInvariant());
                        if (s != null)
                            return Image.FromStream(s);
                    }
                    string file = Path.Combine(Path.GetDirectoryName(asm.Location), path);
                    if (File.Exists(file))
                        return Image.FromFile(file);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image == null)
                return;
            Rectangle source = _skinRect.IsEmpty ? new Rectangle(Point.Empty, _image.Size) : _skinRect;
            e.Graphics.DrawImage(_image, ClientRectangle, source, GraphicsUnit.Pixel);
        }
    }
}
