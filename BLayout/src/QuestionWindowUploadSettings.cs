using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace BLayout
{
    /// <summary>
    /// The question asked before a settings file (.dno) is uploaded to the sensor: the question
    /// window whose message is followed by the settings the file will set, one line each, under
    /// the question window's captions. Yes raises action 0.
    /// </summary>
    public class QuestionWindowUploadSettings : QuestionWindowVariableDim
    {
        private String settingsText;

        public QuestionWindowUploadSettings(CultureInfo culture, Form owner, XmlDocument settings)
            : base(culture, owner)
        {
            // The file's elements (as written by "download from sensor") and their captions.
            Dictionary<String, String> captions = new Dictionary<String, String>();
            captions.Add("Name", name);
            captions.Add("IPAddress", ipAddress);
            captions.Add("SubnetMask", subnetMask);
            captions.Add("DHCP", dhcp);
            captions.Add("InspSwitching", inspSwitching);
            captions.Add("PulseDuration", pulseDuration);
            captions.Add("ClockMode", clockMode);
            captions.Add("Ok", ok);
            captions.Add("Length", lenght);
            captions.Add("TeachButton", teachButton);
            captions.Add("TriggerString", triggerString);
            captions.Add("Communication", serialMode);
            captions.Add("BaudRate", baudRate);
            captions.Add("DataBits", dataBits);
            captions.Add("ParityType", parityType);
            captions.Add("StopBits", stopBits);
            captions.Add("Header", headerString);
            captions.Add("Terminator", terminatorString);

            StringBuilder text = new StringBuilder();
            foreach (XmlElement element in settings.DocumentElement.GetElementsByTagName("*"))
            {
                String caption;
                if (captions.TryGetValue(element.Name, out caption))
                    text.Append("\n" + caption.TrimEnd(' ', ':') + ": " + element.InnerText);
            }
            settingsText = text.ToString();
            Message = "";
        }

        /// <summary>
        /// The question; the settings follow it.
        /// </summary>
        public new String Message
        {
            get { return base.Message; }
            set { base.Message = value + "\n" + settingsText; }
        }
    }
}
