/*
 * Shows an About dialog filled from the running assembly's attributes, and reads and writes
 * appSettings entries in the program's own config file. AboutDialog builds its controls in
 * InitializeComponent, then overwrites the placeholder texts with values from its Get methods,
 * which fall back to an empty string or the file name when an attribute is missing. ConfigStore
 * reads settings through ConfigurationManager but changes them by editing the config file as XML:
 * each write loads the file afresh, edits the appSettings section and saves it to the same path.
 * GetConfigFilePath creates a minimal file when none exists, so each load and save resolves to an
 * existing file.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Configuration;
using System.ComponentModel;
using TextResources;
namespace App
{
    /// <summary>
    /// Modal About box whose labels are set once, in the constructor, from the executing assembly's
    /// metadata.
    /// </summary>
    internal class AboutDialog : Form
    {
        /// <summary>
        /// Uses the first AssemblyTitleAttribute found. When there is none, or its title is an
        /// empty string, it falls back to the assembly's CodeBase name without extension.
        /// </summary>
        public string GetTitle()
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (customAttributes.Length > 0)
            {
                AssemblyTitleAttribute assemblyTitleAttribute = (AssemblyTitleAttribute)customAttributes[0];
                if (assemblyTitleAttribute.Title != "")
                {
                    return assemblyTitleAttribute.Title;
                }
            }
            return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
        }

        public string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// This and the Get methods after it return an empty string when the attribute is absent
        /// and use the first instance when several are returned.
        /// </summary>
        public string GetDescription()
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            if (customAttributes.Length == 0)
            {
                return "";
            }
            else
            {
                return ((AssemblyDescriptionAttribute)customAttributes[0]).Description;
            }
        }

        public string GetProduct()
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (customAttributes.Length == 0)
            {
                return "";
            }
            else
            {
                return ((AssemblyProductAttribute)customAttributes[0]).Product;
            }
        }

        public string GetCopyright()
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (customAttributes.Length == 0)
            {
                return "";
            }
            else
            {
                return ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
            }
        }

        public string GetCompany()
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            if (customAttributes.Length == 0)
            {
                return "";
            }
            else
            {
                return ((AssemblyCompanyAttribute)customAttributes[0]).Company;
            }
        }

        /// <summary>
        /// The container is disposed only on an explicit Dispose, not from a finalizer, and only
        /// when one was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column grid: the logo spans all six rows on the left, and the right column
        /// holds four 10% text rows, a 50% description box and a 10% button row. The OK button is
        /// both AcceptButton and DialogResult.Cancel, so Enter or a click closes the dialog. The
        /// logo image is read from the form's resources under the key "logoPictureBox".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AboutDialog));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.logoPictureBox = new PictureBox();
            this.labelProductName = new Label();
            this.labelVersion = new Label();
            this.labelCopyright = new Label();
            this.labelCompanyName = new Label();
            this.textBoxDescription = new TextBox();
            this.okButton = new Button();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.logoPictureBox).BeginInit();
            base.SuspendLayout();
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel.Controls.Add(this.logoPictureBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.labelProductName, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.labelVersion, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelCopyright, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelCompanyName, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.textBoxDescription, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.okButton, 1, 5);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(9, 9);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10f));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10f));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10f));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10f));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10f));
            this.tableLayoutPanel.Size = new Size(500, 265);
            this.tableLayoutPanel.TabIndex = 0;
            this.logoPictureBox.Dock = DockStyle.Fill;
            this.logoPictureBox.Image = (Image)componentResourceManager.GetObject("logoPictureBox");
            this.logoPictureBox.Location = new Point(3, 3);
            this.logoPictureBox.Name = "logoPictureBox";
            this.tableLayoutPanel.SetRowSpan(this.logoPictureBox, 6);
            this.logoPictureBox.Size = new Size(235, 259);
            this.logoPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 12;
            this.logoPictureBox.TabStop = false;
            this.labelProductName.Dock = DockStyle.Fill;
            this.labelProductName.Font = new Font("Tahoma", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelProductName.Location = new Point(247, 0);
            this.labelProductName.Margin = new Padding(6, 0, 3, 0);
            this.labelProductName.MaximumSize = new Size(0, 23);
            this.labelProductName.Name = "label1";
            this.labelProductName.Size = new Size(250, 23);
            this.labelProductName.TabIndex = 19;
            this.labelProductName.Text = "CyleFen INT Product";
            this.labelProductName.TextAlign = ContentAlignment.MiddleLeft;
            this.labelVersion.Dock = DockStyle.Fill;
            this.labelVersion.Location = new Point(247, 26);
            this.labelVersion.Margin = new Padding(6, 0, 3, 0);
            this.labelVersion.MaximumSize = new Size(0, 17);
            this.labelVersion.Name = "label2";
            this.labelVersion.Size = new Size(250, 17);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "Version {0}";
            this.labelVersion.TextAlign = ContentAlignment.MiddleLeft;
            this.labelCopyright.Dock = DockStyle.Fill;
            this.labelCopyright.Location = new Point(247, 52);
            this.labelCopyright.Margin = new Padding(6, 0, 3, 0);
            this.labelCopyright.MaximumSize = new Size(0, 17);
            this.labelCopyright.Name = "label3";
            this.labelCopyright.Size = new Size(250, 17);
            this.labelCopyright.TabIndex = 21;
            this.labelCopyright.Text = "label3";
            this.labelCopyright.TextAlign = ContentAlignment.MiddleLeft;
            this.labelCompanyName.Dock = DockStyle.Fill;
            this.labelCompanyName.Font = new Font("Tahoma", 7.8f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            this.labelCompanyName.Location = new Point(247, 78);
            this.labelCompanyName.Margin = new Padding(6, 0, 3, 0);
            this.labelCompanyName.MaximumSize = new Size(0, 17);
            this.labelCompanyName.Name = "label4";
            this.labelCompanyName.Padding = new Padding(4, 0, 0, 0);
            this.labelCompanyName.Size = new Size(250, 17);
            this.labelCompanyName.TabIndex = 22;
            this.labelCompanyName.TextAlign = ContentAlignment.MiddleLeft;
            this.textBoxDescription.Dock = DockStyle.Fill;
            this.textBoxDescription.Location = new Point(247, 107);
            this.textBoxDescription.Margin = new Padding(6, 3, 3, 3);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.Size = new Size(250, 126);
            this.textBoxDescription.TabIndex = 23;
            this.textBoxDescription.TabStop = false;
            this.textBoxDescription.Text = "CyleFen INT";
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.Cancel;
            this.okButton.Location = new Point(422, 240);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 22);
            this.okButton.TabIndex = 24;
            this.okButton.Text = "&OK";
            base.AcceptButton = this.okButton;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(518, 283);
            base.Controls.Add(this.tableLayoutPanel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AboutForm";
            base.Padding = new Padding(9, 9, 9, 9);
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)this.logoPictureBox).EndInit();
            base.ResumeLayout(false);
        }

        public AboutDialog()
        {
            // Must run first, because the labels assigned below are only created inside
            // InitializeComponent.
            this.InitializeComponent();
            this.Text = string.Format("About {0}", this.GetTitle());
            this.labelProductName.Text = this.GetProduct();
            this.labelVersion.Text = string.Format("Version {0}", this.GetVersion());
            this.labelCopyright.Text = this.GetCopyright();
            // The company name goes into the description box, on the line above the description,
            // and labelCompanyName keeps no text of its own.
            this.textBoxDescription.Text = this.GetCompany() + "\r\n" + this.GetDescription();
        }

        private IContainer components;

        private TableLayoutPanel tableLayoutPanel;

        private PictureBox logoPictureBox;

        private Label labelProductName;

        private Label labelVersion;

        private Label labelCopyright;

        private Label labelCompanyName;

        private TextBox textBoxDescription;

        private Button okButton;
    }

    /// <summary>
    /// Only static members are used; the private constructor stops instances from being created.
    /// </summary>
    public class ConfigStore
    {
        private ConfigStore()
        {
        }
        /// <summary>
        /// Reads the config file afresh, so a read after SetConfigValue sees the write (under Mono
        /// ConfigurationManager.AppSettings keeps its first reading despite RefreshSection).
        /// </summary>
        public static string GetAppSetting(string setting)
        {
            KeyValueConfigurationElement element = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[setting];
            // A missing key gives null, so callers can tell it apart from a key whose value is
            // empty.
            return element == null ? null : element.Value;
        }

        /// <summary>
        /// Adds the key or overwrites its value, then saves the whole document back to the config
        /// file. GetAppSetting reopens the file, so the new value is visible at once.
        /// </summary>
        public static void SetConfigValue(string key,string value)
        {
            XmlDocument xmlDocument = LoadConfigDocument();
            // The //appSettings expression matches the first appSettings element at any depth.
            // Without one, the call fails before anything is written.
            XmlNode xmlNode = xmlDocument.SelectSingleNode("//appSettings");
            if (xmlNode == null)
            {
                throw new InvalidOperationException("appSettings section not found in config file.");
            }
            try
            {
                // The key is placed inside the XPath literal unescaped, so a key containing a
                // single quote makes the expression invalid. Only this section's add elements are
                // searched.
                XmlElement xmlElement = (XmlElement)xmlNode.SelectSingleNode(string.Format("add[@key='{0}']", key));
                // An existing entry keeps its position and only its value changes; a new key
                // becomes an add element at the end of the section.
                if (xmlElement != null)
                {
                    xmlElement.SetAttribute("value", value);
                }
                else
                {
                    xmlElement = xmlDocument.CreateElement("add");
                    xmlElement.SetAttribute("key", key);
                    xmlElement.SetAttribute("value", value);
                    xmlNode.AppendChild(xmlElement);
                }
                xmlDocument.Save(GetConfigFilePath());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the add element for key and saves the file. A missing appSettings section raises
        /// InvalidOperationException unchanged.
        /// </summary>
        public static void RemoveConfigValue(string key)
        {
            XmlDocument xmlDocument = LoadConfigDocument();
            XmlNode xmlNode = xmlDocument.SelectSingleNode("//appSettings");
            try
            {
                if (xmlNode == null)
                {
                    throw new InvalidOperationException("appSettings section not found in config file.");
                }
                xmlNode.RemoveChild(xmlNode.SelectSingleNode(string.Format("add[@key='{0}']", key)));
                xmlDocument.Save(GetConfigFilePath());
            }
            catch (NullReferenceException ex)
            {
                // Any NullReferenceException inside the block is rethrown as a plain Exception
                // naming the key, with the original kept as the inner exception.
                throw new Exception(string.Format("The key {0} does not exist.", key), ex);
            }
        }

        /// <summary>
        /// Loads a fresh XmlDocument on every call, so each edit starts from what is currently on
        /// disk.
        /// </summary>
        private static XmlDocument LoadConfigDocument()
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched during Load.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(GetConfigFilePath());
                return xmlDocument;
            }
            catch (FileNotFoundException ex)
            {
                throw new Exception(StringTable.Text29(), ex);
            }
        }


        /// <summary>
        /// The path is the running program's config file, the one ConfigurationManager reads. If
        /// the file is absent, a minimal file with an empty appSettings section is created first,
        /// so callers always get an existing file.
        /// </summary>
        private static string GetConfigFilePath()
        {
            // This is the same configuration file path the AppDomain uses, so XML edits and
            // ConfigurationManager reads target one file.
            string text = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (!File.Exists(text))
            {
                StreamWriter streamWriter = new StreamWriter(text);
                string value = "<?xml version =\"1.0\"?>\r\n<configuration>\r\n    <appSettings>\r\n    </appSettings>\r\n</configuration>";
                streamWriter.WriteLine(value);
                streamWriter.Close();
            }
            return text;
        }
    }
}
