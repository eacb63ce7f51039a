using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using a;
using StringTable = Strings.StringTable;

namespace AppUi {
	/// <summary>
	/// アプリケーションバージョン情報ダイアログ クラスです。
	/// </summary>
	internal class AboutBox : Form, IAppInfo
	{
		/// <summary>
		/// アプリケーションの識別文字列
		/// </summary>
		private readonly string applicationKey = StringTable.GetString0();

		/// <summary>
		/// <see cref="AboutBox"/>の新しいインスタンスを初期化します
		/// </summary>
		public AboutBox()
			: base()
		{
			// InitializeComponent must run first: it creates the labels assigned below, and it
			// sets placeholder texts that the following lines overwrite.
			this.InitializeComponent();

			this.Text = string.Format(StringTable.GetString1(), GetTitle());
			lblProduct.Text = GetProduct();
			lblVersion.Text = string.Format(StringTable.GetString2(), GetVersion());
			lblCopyright.Text = GetCopyright();
			lblCompany.Text = GetCompany();
			// The description is joined to a table separator and the state text; AppInfoHelper
			// gets this form as its IAppInfo source.
			textBoxDescription.Text = GetDescription() + StringTable.GetString3() + AppInfoHelper.GetStateText(this);
		}

		#region アセンブリ属性アクセス用メソッド

		/// <summary>
		/// アセンブリタイトルを取得します
		/// </summary>
		public string GetTitle() {
			// 属性の中のAssemblyTitleAttributeを取得する
			object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
			// 長さチェック
			if (attributes.Length > 0) {
				// Only the first attribute is used; GetCustomAttributes is called with inherit
				// false, so attributes on base assemblies are not considered.
				AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
				// AssemblyTitleAttribute.Titleプロパティの値が既定値でなければそれを返し
				// そうでなければ、アセンブリのコードベースの名前部分を返す
				if (titleAttribute.Title != StringTable.GetString4()) {
					// A title equal to the table value that the other getters return as their
					// fallback is treated as unset.
					return titleAttribute.Title;
				} else {
					// CodeBase is a URI-style path, and only its last segment without extension is
					// kept, so a code base ending in "AppUi.exe" yields "AppUi".
					return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
				}
			} else {
				//属性がなかった場合は、アセンブリのコードベースの名前部分を返す
				return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		/// <summary>
		/// アセンブリのバージョンを取得します
		/// </summary>
		public string GetVersion() {
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		/// <summary>
		/// アセンブリ説明を取得します
		/// </summary>
		public string GetDescription() {
			// 属性の中のAssemblyDescriptionAttributeを取得する
			object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
			// 0個の場合なら既定値を返している
			if (attributes.Length == 0) {
				// Every getter falls back to the same table value when the attribute is absent.
				return StringTable.GetString4();
			}
			// Descriptionプロパティの値を返す
			return ((AssemblyDescriptionAttribute)attributes[0]).Description;
		}

		/// <summary>
		/// アセンブリ製品を取得します
		/// </summary>
		public string GetProduct() {
			// 属性の中のAssemblyProductAttributeを取得する
			object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			// 0個の場合なら既定値を返している
			if (attributes.Length == 0) {
				return StringTable.GetString4();
			}
			// Productプロパティの値を返す
			return ((AssemblyProductAttribute)attributes[0]).Product;
		}

		/// <summary>
		/// アセンブリ著作権を取得します
		/// </summary>
		public string GetCopyright() {
			// アセンブリの中のAssemblyCopyrightAttributeを取得する
			object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			// 0個の場合なら既定値を返している
			if (attributes.Length == 0) {
				return StringTable.GetString4();
			}
			// Copyrightプロパティの値を返す
			return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
		}

		/// <summary>
		/// アセンブリ会社を取得します
		/// </summary>
		public string GetCompany() {
			// アセンブリのAssemblyCompanyAttributeを取得する
			object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
			// 0個の場合なら既定値を返している
			if (attributes.Length == 0) {
				return StringTable.GetString4();
			}
			// Companyプロパティの値を返す
			return ((AssemblyCompanyAttribute)attributes[0]).Company;
		}

		#endregion

		/// <summary>
		/// アプリケーションの識別文字列を取得します
		/// </summary>
		string IAppInfo.GetAppKey() {
			// The key is read once, when the field is initialized at construction.
			return applicationKey;
		}

		/// <summary>
		/// 表示文字列を取得します
		/// </summary>
		string IAppInfo.GetShortVersion() {
			string[] s = ProductVersion.Split('.');

			return s[0] + StringTable.GetString5() + s[1] + StringTable.GetString6();
		}

		/// <summary>
		/// 情報文字列を取得します
		/// </summary>
		string IAppInfo.GetBuildVersion() {
			return AppInfoHelper.GetVersionText();
		}

		/// <summary>
		/// 設定を取得します
		/// </summary>
		RunState IAppInfo.GetRunState() {
			// The cast passes this form as the IAppInfo source, matching how the constructor
			// builds its state text.
			return AppInfoHelper.GetRunState((IAppInfo)this);
		}

		/// <summary>
		/// 情報をクリップボードにコピーする
		/// </summary>
		/// <param name="sender">制御</param>
		/// <param name="e">イベント引数</param>
		private void buttonOK_Click(System.Object sender, System.EventArgs e)
		{
			// The copied text comes from AppInfoHelper, built from this form's IAppInfo members.
			Clipboard.SetText(AppInfoHelper.GetInfoText(this));
		}


		#region Windos フォーム デザイナのサポート
		/// <summary>
		/// System.ComponentModel.IContainer container;
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を
		/// コードエディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblCompany = new System.Windows.Forms.Label();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.okButton = new System.Windows.Forms.Button();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.logoPictureBox, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.lblProduct, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.lblVersion, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblCopyright, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.lblCompany, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.textBoxDescription, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.buttonPanel, 1, 5);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(9, 9);
			this.tableLayoutPanel.Name = StringTable.GetString7();
			this.tableLayoutPanel.RowCount = 6;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.878788F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.575758F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.30303F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 53.33333F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.60606F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(457, 268);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString8())));
			this.logoPictureBox.Location = new System.Drawing.Point(3, 3);
			this.logoPictureBox.Name = StringTable.GetString9();
			this.tableLayoutPanel.SetRowSpan(this.logoPictureBox, 6);
			this.logoPictureBox.Size = new System.Drawing.Size(235, 262);
			this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.logoPictureBox.TabIndex = 12;
			this.logoPictureBox.TabStop = false;
			// 
			// lblProduct
			// 
			this.lblProduct.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblProduct.Font = new System.Drawing.Font(StringTable.GetString10(), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProduct.Location = new System.Drawing.Point(247, 0);
			this.lblProduct.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
			this.lblProduct.MaximumSize = new System.Drawing.Size(0, 23);
			this.lblProduct.Name = StringTable.GetString11();
			this.lblProduct.Size = new System.Drawing.Size(207, 23);
			this.lblProduct.TabIndex = 19;
			this.lblProduct.Text = StringTable.GetString12();
			this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVersion
			// 
			this.lblVersion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblVersion.Location = new System.Drawing.Point(247, 26);
			this.lblVersion.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
			this.lblVersion.MaximumSize = new System.Drawing.Size(0, 17);
			this.lblVersion.Name = StringTable.GetString13();
			this.lblVersion.Size = new System.Drawing.Size(207, 17);
			this.lblVersion.TabIndex = 0;
			this.lblVersion.Text = StringTable.GetString14();
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCopyright
			// 
			this.lblCopyright.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCopyright.Location = new System.Drawing.Point(247, 47);
			this.lblCopyright.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
			this.lblCopyright.MaximumSize = new System.Drawing.Size(0, 17);
			this.lblCopyright.Name = StringTable.GetString15();
			this.lblCopyright.Size = new System.Drawing.Size(207, 17);
			this.lblCopyright.TabIndex = 21;
			this.lblCopyright.Text = StringTable.GetString16();
			this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCompany
			// 
			this.lblCompany.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCompany.Location = new System.Drawing.Point(247, 67);
			this.lblCompany.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
			this.lblCompany.MaximumSize = new System.Drawing.Size(0, 17);
			this.lblCompany.Name = StringTable.GetString17();
			this.lblCompany.Size = new System.Drawing.Size(207, 17);
			this.lblCompany.TabIndex = 22;
			this.lblCompany.Text = StringTable.GetString18();
			this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxDescription.Location = new System.Drawing.Point(247, 97);
			this.textBoxDescription.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = StringTable.GetString19();
			this.textBoxDescription.ReadOnly = true;
			this.textBoxDescription.Size = new System.Drawing.Size(207, 137);
			this.textBoxDescription.TabIndex = 23;
			this.textBoxDescription.TabStop = false;
			this.textBoxDescription.Text = StringTable.GetString20();
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.okButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPanel.Location = new System.Drawing.Point(243, 239);
			this.buttonPanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.buttonPanel.Name = StringTable.GetString21();
			this.buttonPanel.Size = new System.Drawing.Size(212, 27);
			this.buttonPanel.TabIndex = 24;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.okButton.Location = new System.Drawing.Point(134, 3);
			this.okButton.Name = StringTable.GetString22();
			this.okButton.Size = new System.Drawing.Size(75, 22);
			this.okButton.TabIndex = 24;
			this.okButton.Text = StringTable.GetString23();
			this.okButton.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// AboutBox
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(475, 286);
			this.Controls.Add(this.tableLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.GetString24();
			this.Padding = new System.Windows.Forms.Padding(9);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = StringTable.GetString25();
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// disposing is true only on the public Dispose path, so managed components are
			// released only there.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			// The base Form disposal runs on both paths, disposing or not.
			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// The control fields below are all created in InitializeComponent and exist only after it
		/// runs.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.PictureBox logoPictureBox;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Button okButton;
	}
}
