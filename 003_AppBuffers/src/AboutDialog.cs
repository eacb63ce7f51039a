using a;
using App.Localization;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace App.Buffers
{
    partial class AboutDialog : global::System.Windows.Forms.Form, IAppInfo
    {
        #region contructor

        /// <summary>
        /// Fills the labels from assembly attributes, replacing the placeholder text the designer
        /// sets.
        /// </summary>
        public AboutDialog()
        {
            // Must run first: it creates the labels and text box written below, which are null
            // before it.
            InitializeComponent();

            this.Text = String.Format(StringResources.GetString0(), GetTitle()); // Set Title
            this.m_labelProductName.Text = GetProduct();
            this.m_labelVersion.Text = String.Format(StringResources.GetString1(), GetVersion());
            this.m_labelCopyright.Text = GetCopyright();
            this.m_labelCompanyName.Text = GetCompany();
            // Description, then a separator resource, then the runtime text, in that order.
            this.m_textBoxDescription.Text = GetDescription() + StringResources.GetString2() + this.RuntimeString;
        }

        string IAppInfo.GetAppKey()
        {
            // Spaces become dots, so a product name "My Tool" gives the key "My.Tool".
            return this.ProductName.Replace(' ', '.');
        }

        string IAppInfo.GetShortVersion()
        {
            string[] versionNextPart = this.ProductVersion.Split('.');
            return versionNextPart[0] + StringResources.GetString10() + versionNextPart[1] + StringResources.GetString11();
        }

        string IAppInfo.GetBuildVersion()
        {
            return AppInfoHelper.GetVersionText();
        }

        RunState IAppInfo.GetRunState()
        {
            return AppInfoHelper.GetRunState(this);
        }

        #endregion

        #region form event handlers

        /// <summary>
        /// This only copies the info text. A modal dialog still closes because the designer gives
        /// this button DialogResult.Cancel. Clipboard.SetText throws on a null or empty string.
        /// </summary>
        private void m_okButton_Click(object sender, EventArgs e)
        {
            // Copy info block to clipboard
            Clipboard.SetText(AppInfoHelper.GetInfoText(this));
        }

        #endregion

        #region helper methods

        /// <summary>
        /// NET10 and Mono share one text. NET20, NET10 and Mono append the runtime version
        /// formatted with resource 6. Any other state gets the fallback text.
        /// </summary>
        private string RuntimeString
        {
            get
            {
                // The cast is needed because GetRunState is an explicit IAppInfo member.
                switch (((IAppInfo)this).GetRunState())
                {
                    case RunState.NET4:
                        return StringResources.GetString3();
                    case RunState.NET35:
                        return StringResources.GetString4();
                    case RunState.NET20:
                        return StringResources.GetString5() + AppInfoHelper.GetRuntimeVersion(this).ToString(StringResources.GetString6());
                    case RunState.NET10:
                    case RunState.Mono:
                        return StringResources.GetString7() + AppInfoHelper.GetRuntimeVersion(this).ToString(StringResources.GetString6());
                    default:
                        return StringResources.GetString8();
                }
            }
        }

        public string GetTitle()
        {
            // Get all Title attributes on this assembly
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            // If there is at least one Title attribute
            if (attributes.Length > 0)
            {
                // Select the first one
                AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                // If it is not an empty string, return it
                if (titleAttribute.Title != StringResources.GetString9())
                {
                    return titleAttribute.Title;
                }
            }
            // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
            return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
        }

        public string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public string GetDescription()
        {
            // Get all Description attributes on this assembly
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            // If there aren't any Description attributes, return an empty string
            if (attributes.Length == 0)
            {
                return StringResources.GetString9();
            }
            // If there is a Description attribute, return its value
            return ((AssemblyDescriptionAttribute)attributes[0]).Description;
        }

        public string GetProduct()
        {
            // Get all Product attributes on this assembly
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            // If there aren't any Product attributes, return an empty string
            if (attributes.Length == 0)
            {
                return StringResources.GetString9();
            }
            // If there is a Product attribute, return its value
            return ((AssemblyProductAttribute)attributes[0]).Product;
        }

        public string GetCopyright()
        {
            // Get all Copyright attributes on this assembly
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            // If there aren't any Copyright attributes, return an empty string
            if (attributes.Length == 0)
            {
                return StringResources.GetString9();
            }
            // If there is a Copyright attribute, return its value
            return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
        }

        public string GetCompany()
        {
            // Get all Company attributes on this assembly
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            // If there aren't any Company attributes, return an empty string
            if (attributes.Length == 0)
            {
                return StringResources.GetString9();
            }
            // If there is a Company attribute, return its value
            return ((AssemblyCompanyAttribute)attributes[0]).Company;
        }
        #endregion
    }      
}
