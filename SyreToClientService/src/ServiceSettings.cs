using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SyreToClientService
{
    public static class ServiceSettings
    {
        private static readonly string ConfigFileName;
        private static readonly XElement MainSetting;

        public static void Init() { }

        public static string OdataUrl
        {
            get { return MainSetting.Element("OdataUrl").Value; }
            set
            {
                MainSetting.Element("OdataUrl").Value = value;
                MainSetting.Save(ConfigFileName);
            }
        }

        static ServiceSettings()
        {
            ConfigFileName = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "tech_config.xml");
            bool isLoaded = true;
            if (File.Exists(ConfigFileName))
            {
                try
                {
                    MainSetting = XElement.Parse(File.ReadAllText(ConfigFileName));
                }
                catch
                {
                    isLoaded = false;
                }
            }
            else
            {
                isLoaded = false;
            }
            if (isLoaded)
                return;
            MainSetting = new XElement("config");
            MainSetting.Add(new XElement("OdataUrl", "http://203.0.113.10:1919/odata"));
            MainSetting.Save(ConfigFileName);
        }
    }
}
