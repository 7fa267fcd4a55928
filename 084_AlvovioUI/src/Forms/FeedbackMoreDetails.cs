/*
 * Runs a feedback dialog that gathers six slider ratings, contact details and free-text comments.
 * The parameterless constructor builds the controls and passes the fixed "+"/"-" glyphs, the
 * buttons and the six factor labels to ExcludeControlFromLocalization; LocalizeStaticText then
 * fills in those labels, their tooltips and the button captions from the string table. The int
 * constructor seeds contact fields from saved user settings and sets every slider to one value,
 * while the FeedbackData constructor restores an earlier snapshot. Pressing OK writes the contact
 * fields back to settings and closes with DialogResult.OK, and the FeedbackData property reads the
 * current control values into a new object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Properties; 
using Alvovio.UI.Controls;
using System.Globalization;

namespace Alvovio.UI.Forms
{
	public class FeedbackMoreDetails : Alvovio.UI.Forms.BaseDialog
	{


		/// <summary>
		/// Container that owns the ToolTip component created in InitializeComponent; Dispose
		/// releases it.
		/// </summary>
		private System.ComponentModel.IContainer           components;

        private Alvovio.UI.Controls.PelvetroButton btnCancel;
        private Alvovio.UI.Controls.PelvetroButton btnOK;
		private System.Windows.Forms.GroupBox				grpComments;
		private System.Windows.Forms.TextBox				commentsTextBox;
		private System.Windows.Forms.GroupBox				grpFactors;
		/// <summary>
		/// Vertical TrackBars with no Minimum or Maximum set, so they keep the TrackBar defaults of
		/// 0 to 10; any Value assigned by the constructors must fall in that range or the setter
		/// throws.
		/// </summary>
		private System.Windows.Forms.TrackBar				installEvaluator;
		private System.Windows.Forms.Label				installLabel;
		private System.Windows.Forms.TrackBar				robustnessEvaluator;
		private System.Windows.Forms.TrackBar				securityEvaluator;
		private System.Windows.Forms.TrackBar				scalabilityEvaluator;
		private System.Windows.Forms.TrackBar				performanceEvaluator;
		private System.Windows.Forms.TrackBar				easeOfUseEvaluator;
		private System.Windows.Forms.Label				robustnessLabel;
		private System.Windows.Forms.Label				securityLabel;
		private System.Windows.Forms.Label				scalabilityLabel;
		private System.Windows.Forms.Label				performanceLabel;
		private System.Windows.Forms.Label				easeOfUseLabel;
		private System.Windows.Forms.GroupBox				grpContactInfo;
		private System.Windows.Forms.Label				nameLabel;
		private System.Windows.Forms.TextBox				phoneTextBox;
		private System.Windows.Forms.Label				phoneLabel;
		private System.Windows.Forms.TextBox				emailTextBox;
		private System.Windows.Forms.Label				emailLabel;
		private System.Windows.Forms.TextBox				nameTextBox;
		private System.Windows.Forms.TextBox				companyTextBox;
		private System.Windows.Forms.Label				companyLabel;
		private System.Windows.Forms.ToolTip              toolTips;
		/// <summary>
		/// Fixed "+" and "-" glyphs; each plusN/minusN pair shares one x column, with "+" at y 48
		/// and "-" at y 132, marking the top and bottom of one slider.
		/// </summary>
		private System.Windows.Forms.Label				minus1;
		private System.Windows.Forms.Label				plus1;
		private System.Windows.Forms.Label				minus6;
		private System.Windows.Forms.Label				plus6;
		private System.Windows.Forms.Label				minus5;
		private System.Windows.Forms.Label				plus5;
		private System.Windows.Forms.Label				minus4;
		private System.Windows.Forms.Label				plus4;
		private System.Windows.Forms.Label				minus3;
		private System.Windows.Forms.Label				plus3;
		private System.Windows.Forms.Label				minus2;
		private System.Windows.Forms.Label				plus2;

		/// <summary>
		/// Pixels added to the dialog's Y position in OnLoad.
		/// </summary>
		int   VERTICAL_OFFSET = 30;

		public FeedbackMoreDetails()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            ExcludeControlFromLocalization(btnOK);
            ExcludeControlFromLocalization(btnCancel);	
			ExcludeControlFromLocalization(plus1);
			ExcludeControlFromLocalization(minus1);
			ExcludeControlFromLocalization(plus2);
			ExcludeControlFromLocalization(minus2);
			ExcludeControlFromLocalization(plus3);
			ExcludeControlFromLocalization(minus3);
			ExcludeControlFromLocalization(plus4);
			ExcludeControlFromLocalization(minus4);
			ExcludeControlFromLocalization(plus5);
			ExcludeControlFromLocalization(minus5);
			ExcludeControlFromLocalization(plus6);
			ExcludeControlFromLocalization(minus6);
			ExcludeControlFromLocalization(installLabel);
			ExcludeControlFromLocalization(robustnessLabel);
			ExcludeControlFromLocalization(securityLabel);
			ExcludeControlFromLocalization(scalabilityLabel);
			ExcludeControlFromLocalization(performanceLabel);
			ExcludeControlFromLocalization(easeOfUseLabel);
		}

        /// <summary>
        /// Assigns a Settings value only when it is non-null, so an empty setting leaves the text
        /// box at its default empty text. The shared slider value must be between 0 and 10; for
        /// example 5 puts all six sliders at the midpoint in place of the designer's 7.
        /// </summary>
        public FeedbackMoreDetails(int value) : this()
        {
            if(Settings.Default.CustomerName != null)
            {
                nameTextBox.Text = Settings.Default.CustomerName;
            }

            if(Settings.Default.CustomerEmail != null)
            {
                emailTextBox.Text = Settings.Default.CustomerEmail;
            }

            if(Settings.Default.CustomerPhone != null)
            {
                phoneTextBox.Text = Settings.Default.CustomerPhone;
            }

            if(Settings.Default.CustomerCompany != null)
            {
                companyTextBox.Text = Settings.Default.CustomerCompany;
            }

            installEvaluator.Value = value;
            robustnessEvaluator.Value = value;
            securityEvaluator.Value = value;
            scalabilityEvaluator.Value = value;
            performanceEvaluator.Value = value;
            easeOfUseEvaluator.Value = value;
        }

        /// <summary>
        /// Does not read Settings: the contact fields come only from the snapshot, so a dialog
        /// reopened this way shows the earlier entries even if settings changed since. Null strings
        /// in the snapshot show as empty text, because TextBox treats null Text as empty.
        /// </summary>
        public FeedbackMoreDetails(FeedbackData feedbackData) : this()
        {
            installEvaluator.Value = feedbackData.Install;
            robustnessEvaluator.Value = feedbackData.Robustness;
            securityEvaluator.Value = feedbackData.Security;
            scalabilityEvaluator.Value = feedbackData.Scalability;
            performanceEvaluator.Value = feedbackData.Performance;
            easeOfUseEvaluator.Value = feedbackData.EaseOfUse;
            nameTextBox.Text = feedbackData.CustomerName;
            emailTextBox.Text = feedbackData.Email;
            phoneTextBox.Text = feedbackData.Phone;
            companyTextBox.Text = feedbackData.Company;
            commentsTextBox.Text = feedbackData.Comments;
        }

        /// <summary>
        /// Runs the base pass first, then sets the factor labels, the same tooltip text on each
        /// label and its slider, and the OK/Cancel captions.
        /// </summary>
        protected override void LocalizeStaticText()
        {
            base.LocalizeStaticText();

            installLabel.Text                  = Alvovio.Resources.StringTable.GetString("FEEDBACK_INSTALL");
            robustnessLabel.Text               = Alvovio.Resources.StringTable.GetString("FEEDBACK_ROBUSTNESS");
            securityLabel.Text                 = Alvovio.Resources.StringTable.GetString("FEEDBACK_SECURITY");
            scalabilityLabel.Text              = Alvovio.Resources.StringTable.GetString("FEEDBACK_SCALABILITY");
            performanceLabel.Text              = Alvovio.Resources.StringTable.GetString("FEEDBACK_PERFORMANCE");
            easeOfUseLabel.Text                = Alvovio.Resources.StringTable.GetString("FEEDBACK_EASE_OF_USE");

            toolTips.SetToolTip(easeOfUseLabel, Alvovio.Resources.StringTable.GetString("FEEDBACK_EASE_OF_USE_TOOLTIP"));
            toolTips.SetToolTip(easeOfUseEvaluator, Alvovio.Resources.StringTable.GetString("FEEDBACK_EASE_OF_USE_TOOLTIP"));
            toolTips.SetToolTip(performanceLabel, Alvovio.Resources.StringTable.GetString("FEEDBACK_PERFORMANCE_TOOLTIP"));
            toolTips.SetToolTip(performanceEvaluator, Alvovio.Resources.StringTable.GetString("FEEDBACK_PERFORMANCE_TOOLTIP"));
            toolTips.SetToolTip(scalabilityLabel, Alvovio.Resources.StringTable.GetString("FEEDBACK_SCALABILITY_TOOLTIP"));
            toolTips.SetToolTip(scalabilityEvaluator, Alvovio.Resources.StringTable.GetString("FEEDBACK_SCALABILITY_TOOLTIP"));
            toolTips.SetToolTip(securityLabel, Alvovio.Resources.StringTable.GetString("FEEDBACK_SECURITY_TOOLTIP"));
            toolTips.SetToolTip(securityEvaluator, Alvovio.Resources.StringTable.GetString("FEEDBACK_SECURITY_TOOLTIP"));
            toolTips.SetToolTip(robustnessLabel, Alvovio.Resources.StringTable.GetString("FEEDBACK_ROBUSTNESS_TOOLTIP"));
            toolTips.SetToolTip(robustnessEvaluator, Alvovio.Resources.StringTable.GetString("FEEDBACK_ROBUSTNESS_TOOLTIP"));
            toolTips.SetToolTip(installLabel, Alvovio.Resources.StringTable.GetString("FEEDBACK_INSTALL_TOOLTIP"));
            toolTips.SetToolTip(installEvaluator, Alvovio.Resources.StringTable.GetString("FEEDBACK_INSTALL_TOOLTIP"));


            btnOK.Text                  = Alvovio.Resources.StringTable.GetString("BUTTON_OK");
            btnCancel.Text              = Alvovio.Resources.StringTable.GetString("BUTTON_CANCEL");

            // The aligner is given both buttons only after their captions are set, so it works
            // with the final, translated texts.
            ButtonAligner buttonAligner = new ButtonAligner();

            buttonAligner.AddControl(btnOK);
            buttonAligner.AddControl(btnCancel);

            buttonAligner.Layout();
            
        }


		/// <summary>
		/// Location returns a Point struct copy, so the code copies it, changes Y and assigns it
		/// back; for example Y 100 becomes 130 after the 30-pixel offset. The base call comes first
		/// so the base class's own load handling runs before the move.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
            Point dialogLocation = this.Location;
            dialogLocation.Y += VERTICAL_OFFSET;
            this.Location = dialogLocation;

            // Gives the OK button initial focus so Enter confirms at once; it is also the form's
            // AcceptButton.
            btnOK.Focus();
            btnOK.Select(); 
		}


		#region OKCancel Handling

		/// <summary>
		/// Only the four contact fields are persisted; the ratings and comments are returned
		/// through FeedbackData only. Saving before Close lets the next dialog built with the int
		/// constructor pre-fill these fields.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
            Settings.Default.CustomerName = nameTextBox.Text;
            Settings.Default.CustomerEmail = emailTextBox.Text;
            Settings.Default.CustomerPhone = phoneTextBox.Text;
            Settings.Default.CustomerCompany = companyTextBox.Text;
            Settings.Default.Save();

			DialogResult    = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// btnCancel also carries DialogResult.Cancel in the designer, and Escape reaches it as the
		/// form's CancelButton.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult    = DialogResult.Cancel;
			Close();
		}

		#endregion		// OKCancel Handling


		#region Private Methods

		/// <summary>
		/// Every read builds a new FeedbackData from the live controls, so values reflect the
		/// dialog at the moment of the read; callers wanting the user's answers read it after the
		/// dialog closes with OK.
		/// </summary>
		public FeedbackData FeedbackData
		{
			get
			{
				FeedbackData fbData = new FeedbackData();
				fbData.Comments = commentsTextBox.Text;
				fbData.EaseOfUse = easeOfUseEvaluator.Value;
				fbData.Performance = performanceEvaluator.Value;
				fbData.Scalability = scalabilityEvaluator.Value;
				fbData.Security = securityEvaluator.Value;
				fbData.Robustness = robustnessEvaluator.Value;
				fbData.Install = installEvaluator.Value;
				fbData.CustomerName = nameTextBox.Text;
				fbData.Email = emailTextBox.Text;
				fbData.Phone = phoneTextBox.Text;
				fbData.Company = companyTextBox.Text;
				return fbData;
			}
		}

		/// <summary>
		/// Compares the two-letter language code in lower case with "en": "en" (from en-US or
		/// en-GB, for instance) gives true, "de" gives false, and a null code also gives false.
		/// </summary>
		private bool IsEnglishCulture()
		{
			string culture = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
			
			if(culture != null)
			{
				if(culture.ToLower().CompareTo("en") != 0)
				{
					return false;
				}
				return true;
			}	
			return false;
		}

		/// <summary>
		/// When the culture is not English, hides the comments group, clears its text so
		/// FeedbackData then reports empty Comments, and shrinks the dialog by the group's height,
		/// 106 pixels at its designer size.
		/// </summary>
		private void CheckHideComments()
		{
			// Comments only needed for English testers
			if(IsEnglishCulture() == false)
			{
				grpComments.Visible = false;
				commentsTextBox.Text = String.Empty;
				Height -= grpComments.Height;
			}
		}		

		#endregion		// Private Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer,
			// and the base call runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.btnCancel = new Alvovio.UI.Controls.PelvetroButton();
            this.btnOK = new Alvovio.UI.Controls.PelvetroButton();
            this.grpComments = new System.Windows.Forms.GroupBox();
            this.commentsTextBox = new System.Windows.Forms.TextBox();
            this.grpFactors = new System.Windows.Forms.GroupBox();
            this.minus6 = new System.Windows.Forms.Label();
            this.plus6 = new System.Windows.Forms.Label();
            this.minus5 = new System.Windows.Forms.Label();
            this.plus5 = new System.Windows.Forms.Label();
            this.minus4 = new System.Windows.Forms.Label();
            this.plus4 = new System.Windows.Forms.Label();
            this.minus3 = new System.Windows.Forms.Label();
            this.plus3 = new System.Windows.Forms.Label();
            this.minus2 = new System.Windows.Forms.Label();
            this.plus2 = new System.Windows.Forms.Label();
            this.minus1 = new System.Windows.Forms.Label();
            this.plus1 = new System.Windows.Forms.Label();
            this.installEvaluator = new System.Windows.Forms.TrackBar();
            this.installLabel = new System.Windows.Forms.Label();
            this.robustnessEvaluator = new System.Windows.Forms.TrackBar();
            this.securityEvaluator = new System.Windows.Forms.TrackBar();
            this.scalabilityEvaluator = new System.Windows.Forms.TrackBar();
            this.performanceEvaluator = new System.Windows.Forms.TrackBar();
            this.easeOfUseEvaluator = new System.Windows.Forms.TrackBar();
            this.robustnessLabel = new System.Windows.Forms.Label();
            this.securityLabel = new System.Windows.Forms.Label();
            this.scalabilityLabel = new System.Windows.Forms.Label();
            this.performanceLabel = new System.Windows.Forms.Label();
            this.easeOfUseLabel = new System.Windows.Forms.Label();
            this.grpContactInfo = new System.Windows.Forms.GroupBox();
            this.companyTextBox = new System.Windows.Forms.TextBox();
            this.companyLabel = new System.Windows.Forms.Label();
            this.phoneTextBox = new System.Windows.Forms.TextBox();
            this.phoneLabel = new System.Windows.Forms.Label();
            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.emailLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.grpComments.SuspendLayout();
            this.grpFactors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.installEvaluator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.robustnessEvaluator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.securityEvaluator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scalabilityEvaluator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.performanceEvaluator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.easeOfUseEvaluator)).BeginInit();
            this.grpContactInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOK);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 411);
            this.BaseButtonBar.Size = new System.Drawing.Size(632, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.grpContactInfo);
            this.ContentArea.Controls.Add(this.grpComments);
            this.ContentArea.Controls.Add(this.grpFactors);
            this.ContentArea.Size = new System.Drawing.Size(632, 411);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Location = new System.Drawing.Point(552, 8);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "*Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnOK, true);
            this.btnOK.AutoSize = true;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnOK.Location = new System.Drawing.Point(471, 8);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "*OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.okButton_Click);
            // 
            // grpComments
            // 
            this.grpComments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpComments.Controls.Add(this.commentsTextBox);
            this.grpComments.Location = new System.Drawing.Point(12, 294);
            this.grpComments.MinimumSize = new System.Drawing.Size(298, 100);
            this.grpComments.Name = "grpComments";
            this.grpComments.Size = new System.Drawing.Size(603, 106);
            this.grpComments.TabIndex = 2;
            this.grpComments.TabStop = false;
            this.grpComments.Text = "FEEDBACK_COMMENTS";
            // 
            // commentsTextBox
            // 
            this.commentsTextBox.AcceptsReturn = true;
            this.commentsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.commentsTextBox.Location = new System.Drawing.Point(17, 24);
            this.commentsTextBox.Multiline = true;
            this.commentsTextBox.Name = "commentsTextBox";
            this.commentsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.commentsTextBox.Size = new System.Drawing.Size(566, 67);
            this.commentsTextBox.TabIndex = 0;
            // 
            // grpFactors
            // 
            this.grpFactors.Controls.Add(this.minus6);
            this.grpFactors.Controls.Add(this.plus6);
            this.grpFactors.Controls.Add(this.minus5);
            this.grpFactors.Controls.Add(this.plus5);
            this.grpFactors.Controls.Add(this.minus4);
            this.grpFactors.Controls.Add(this.plus4);
            this.grpFactors.Controls.Add(this.minus3);
            this.grpFactors.Controls.Add(this.plus3);
            this.grpFactors.Controls.Add(this.minus2);
            this.grpFactors.Controls.Add(this.plus2);
            this.grpFactors.Controls.Add(this.minus1);
            this.grpFactors.Controls.Add(this.plus1);
            this.grpFactors.Controls.Add(this.installEvaluator);
            this.grpFactors.Controls.Add(this.installLabel);
            this.grpFactors.Controls.Add(this.robustnessEvaluator);
            this.grpFactors.Controls.Add(this.securityEvaluator);
            this.grpFactors.Controls.Add(this.scalabilityEvaluator);
            this.grpFactors.Controls.Add(this.performanceEvaluator);
            this.grpFactors.Controls.Add(this.easeOfUseEvaluator);
            this.grpFactors.Controls.Add(this.robustnessLabel);
            this.grpFactors.Controls.Add(this.securityLabel);
            this.grpFactors.Controls.Add(this.scalabilityLabel);
            this.grpFactors.Controls.Add(this.performanceLabel);
            this.grpFactors.Controls.Add(this.easeOfUseLabel);
            this.grpFactors.Location = new System.Drawing.Point(12, 12);
            this.grpFactors.MinimumSize = new System.Drawing.Size(301, 151);
            this.grpFactors.Name = "grpFactors";
            this.grpFactors.Size = new System.Drawing.Size(603, 161);
            this.grpFactors.TabIndex = 0;
            this.grpFactors.TabStop = false;
            this.grpFactors.Text = "FEEDBACK_STRENGTH_WEAKNESSES";
            // 
            // minus6
            // 
            this.minus6.AutoSize = true;
            this.minus6.Location = new System.Drawing.Point(562, 132);
            this.minus6.Name = "minus6";
            this.minus6.Size = new System.Drawing.Size(10, 13);
            this.minus6.TabIndex = 23;
            this.minus6.Text = "-";
            // 
            // plus6
            // 
            this.plus6.AutoSize = true;
            this.plus6.Location = new System.Drawing.Point(562, 48);
            this.plus6.Name = "plus6";
            this.plus6.Size = new System.Drawing.Size(13, 13);
            this.plus6.TabIndex = 22;
            this.plus6.Text = "+";
            // 
            // minus5
            // 
            this.minus5.AutoSize = true;
            this.minus5.Location = new System.Drawing.Point(463, 132);
            this.minus5.Name = "minus5";
            this.minus5.Size = new System.Drawing.Size(10, 13);
            this.minus5.TabIndex = 19;
            this.minus5.Text = "-";
            // 
            // plus5
            // 
            this.plus5.AutoSize = true;
            this.plus5.Location = new System.Drawing.Point(463, 48);
            this.plus5.Name = "plus5";
            this.plus5.Size = new System.Drawing.Size(13, 13);
            this.plus5.TabIndex = 18;
            this.plus5.Text = "+";
            // 
            // minus4
            // 
            this.minus4.AutoSize = true;
            this.minus4.Location = new System.Drawing.Point(364, 132);
            this.minus4.Name = "minus4";
            this.minus4.Size = new System.Drawing.Size(10, 13);
            this.minus4.TabIndex = 15;
            this.minus4.Text = "-";
            // 
            // plus4
            // 
            this.plus4.AutoSize = true;
            this.plus4.Location = new System.Drawing.Point(364, 48);
            this.plus4.Name = "plus4";
            this.plus4.Size = new System.Drawing.Size(13, 13);
            this.plus4.TabIndex = 14;
            this.plus4.Text = "+";
            // 
            // minus3
            // 
            this.minus3.AutoSize = true;
            this.minus3.Location = new System.Drawing.Point(265, 132);
            this.minus3.Name = "minus3";
            this.minus3.Size = new System.Drawing.Size(10, 13);
            this.minus3.TabIndex = 11;
            this.minus3.Text = "-";
            // 
            // plus3
            // 
            this.plus3.AutoSize = true;
            this.plus3.Location = new System.Drawing.Point(265, 48);
            this.plus3.Name = "plus3";
            this.plus3.Size = new System.Drawing.Size(13, 13);
            this.plus3.TabIndex = 10;
            this.plus3.Text = "+";
            // 
            // minus2
            // 
            this.minus2.AutoSize = true;
            this.minus2.Location = new System.Drawing.Point(166, 132);
            this.minus2.Name = "minus2";
            this.minus2.Size = new System.Drawing.Size(10, 13);
            this.minus2.TabIndex = 7;
            this.minus2.Text = "-";
            // 
            // plus2
            // 
            this.plus2.AutoSize = true;
            this.plus2.Location = new System.Drawing.Point(166, 48);
            this.plus2.Name = "plus2";
            this.plus2.Size = new System.Drawing.Size(13, 13);
            this.plus2.TabIndex = 6;
            this.plus2.Text = "+";
            // 
            // minus1
            // 
            this.minus1.AutoSize = true;
            this.minus1.Location = new System.Drawing.Point(67, 132);
            this.minus1.Name = "minus1";
            this.minus1.Size = new System.Drawing.Size(10, 13);
            this.minus1.TabIndex = 3;
            this.minus1.Text = "-";
            // 
            // plus1
            // 
            this.plus1.AutoSize = true;
            this.plus1.Location = new System.Drawing.Point(67, 48);
            this.plus1.Name = "plus1";
            this.plus1.Size = new System.Drawing.Size(13, 13);
            this.plus1.TabIndex = 2;
            this.plus1.Text = "+";
            // 
            // installEvaluator
            // 
            this.installEvaluator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.installEvaluator.Location = new System.Drawing.Point(530, 42);
            this.installEvaluator.Name = "installEvaluator";
            this.installEvaluator.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.installEvaluator.Size = new System.Drawing.Size(45, 112);
            this.installEvaluator.TabIndex = 21;
            this.installEvaluator.Value = 7;
            // 
            // installLabel
            // 
            this.installLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.installLabel.AutoSize = true;
            this.installLabel.Location = new System.Drawing.Point(521, 26);
            this.installLabel.Name = "installLabel";
            this.installLabel.Size = new System.Drawing.Size(38, 13);
            this.installLabel.TabIndex = 20;
            this.installLabel.Text = "*Install";
            // 
            // robustnessEvaluator
            // 
            this.robustnessEvaluator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.robustnessEvaluator.Location = new System.Drawing.Point(431, 42);
            this.robustnessEvaluator.Name = "robustnessEvaluator";
            this.robustnessEvaluator.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.robustnessEvaluator.Size = new System.Drawing.Size(45, 112);
            this.robustnessEvaluator.TabIndex = 17;
            this.robustnessEvaluator.Value = 7;
            // 
            // securityEvaluator
            // 
            this.securityEvaluator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.securityEvaluator.Location = new System.Drawing.Point(332, 42);
            this.securityEvaluator.Name = "securityEvaluator";
            this.securityEvaluator.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.securityEvaluator.Size = new System.Drawing.Size(45, 112);
            this.securityEvaluator.TabIndex = 13;
            this.securityEvaluator.Value = 7;
            // 
            // scalabilityEvaluator
            // 
            this.scalabilityEvaluator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.scalabilityEvaluator.Location = new System.Drawing.Point(233, 42);
            this.scalabilityEvaluator.Name = "scalabilityEvaluator";
            this.scalabilityEvaluator.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.scalabilityEvaluator.Size = new System.Drawing.Size(45, 112);
            this.scalabilityEvaluator.TabIndex = 9;
            this.scalabilityEvaluator.Value = 7;
            // 
            // performanceEvaluator
            // 
            this.performanceEvaluator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.performanceEvaluator.Location = new System.Drawing.Point(134, 42);
            this.performanceEvaluator.Name = "performanceEvaluator";
            this.performanceEvaluator.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.performanceEvaluator.Size = new System.Drawing.Size(45, 112);
            this.performanceEvaluator.TabIndex = 5;
            this.performanceEvaluator.Value = 7;
            // 
            // easeOfUseEvaluator
            // 
            this.easeOfUseEvaluator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.easeOfUseEvaluator.Location = new System.Drawing.Point(35, 42);
            this.easeOfUseEvaluator.Name = "easeOfUseEvaluator";
            this.easeOfUseEvaluator.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.easeOfUseEvaluator.Size = new System.Drawing.Size(45, 112);
            this.easeOfUseEvaluator.TabIndex = 1;
            this.easeOfUseEvaluator.Value = 7;
            // 
            // robustnessLabel
            // 
            this.robustnessLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.robustnessLabel.AutoSize = true;
            this.robustnessLabel.Location = new System.Drawing.Point(422, 26);
            this.robustnessLabel.Name = "robustnessLabel";
            this.robustnessLabel.Size = new System.Drawing.Size(67, 13);
            this.robustnessLabel.TabIndex = 16;
            this.robustnessLabel.Text = "*Robustness";
            // 
            // securityLabel
            // 
            this.securityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.securityLabel.AutoSize = true;
            this.securityLabel.Location = new System.Drawing.Point(323, 26);
            this.securityLabel.Name = "securityLabel";
            this.securityLabel.Size = new System.Drawing.Size(49, 13);
            this.securityLabel.TabIndex = 12;
            this.securityLabel.Text = "*Security";
            // 
            // scalabilityLabel
            // 
            this.scalabilityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scalabilityLabel.AutoSize = true;
            this.scalabilityLabel.Location = new System.Drawing.Point(224, 26);
            this.scalabilityLabel.Name = "scalabilityLabel";
            this.scalabilityLabel.Size = new System.Drawing.Size(58, 13);
            this.scalabilityLabel.TabIndex = 8;
            this.scalabilityLabel.Text = "*Scalability";
            // 
            // performanceLabel
            // 
            this.performanceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.performanceLabel.AutoSize = true;
            this.performanceLabel.Location = new System.Drawing.Point(125, 26);
            this.performanceLabel.Name = "performanceLabel";
            this.performanceLabel.Size = new System.Drawing.Size(71, 13);
            this.performanceLabel.TabIndex = 4;
            this.performanceLabel.Text = "*Performance";
            // 
            // easeOfUseLabel
            // 
            this.easeOfUseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.easeOfUseLabel.AutoSize = true;
            this.easeOfUseLabel.Location = new System.Drawing.Point(26, 26);
            this.easeOfUseLabel.Name = "easeOfUseLabel";
            this.easeOfUseLabel.Size = new System.Drawing.Size(67, 13);
            this.easeOfUseLabel.TabIndex = 0;
            this.easeOfUseLabel.Text = "*Ease of use";
            // 
            // grpContactInfo
            // 
            this.grpContactInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpContactInfo.Controls.Add(this.companyTextBox);
            this.grpContactInfo.Controls.Add(this.companyLabel);
            this.grpContactInfo.Controls.Add(this.phoneTextBox);
            this.grpContactInfo.Controls.Add(this.phoneLabel);
            this.grpContactInfo.Controls.Add(this.emailTextBox);
            this.grpContactInfo.Controls.Add(this.emailLabel);
            this.grpContactInfo.Controls.Add(this.nameTextBox);
            this.grpContactInfo.Controls.Add(this.nameLabel);
            this.grpContactInfo.Location = new System.Drawing.Point(12, 179);
            this.grpContactInfo.Name = "grpContactInfo";
            this.grpContactInfo.Size = new System.Drawing.Size(603, 109);
            this.grpContactInfo.TabIndex = 1;
            this.grpContactInfo.TabStop = false;
            this.grpContactInfo.Text = "FEEDBACK_CONTACT_INFO";
            // 
            // companyTextBox
            // 
            this.companyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.companyTextBox.Location = new System.Drawing.Point(308, 33);
            this.companyTextBox.Name = "companyTextBox";
            this.companyTextBox.Size = new System.Drawing.Size(275, 20);
            this.companyTextBox.TabIndex = 5;
            // 
            // companyLabel
            // 
            this.companyLabel.AutoSize = true;
            this.companyLabel.Location = new System.Drawing.Point(305, 16);
            this.companyLabel.Name = "companyLabel";
            this.companyLabel.Size = new System.Drawing.Size(122, 13);
            this.companyLabel.TabIndex = 4;
            this.companyLabel.Text = "FEEDBACK_COMPANY";
            // 
            // phoneTextBox
            // 
            this.phoneTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.phoneTextBox.Location = new System.Drawing.Point(308, 73);
            this.phoneTextBox.Name = "phoneTextBox";
            this.phoneTextBox.Size = new System.Drawing.Size(275, 20);
            this.phoneTextBox.TabIndex = 7;
            // 
            // phoneLabel
            // 
            this.phoneLabel.AutoSize = true;
            this.phoneLabel.Location = new System.Drawing.Point(305, 56);
            this.phoneLabel.Name = "phoneLabel";
            this.phoneLabel.Size = new System.Drawing.Size(107, 13);
            this.phoneLabel.TabIndex = 6;
            this.phoneLabel.Text = "FEEDBACK_PHONE";
            // 
            // emailTextBox
            // 
            this.emailTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.emailTextBox.Location = new System.Drawing.Point(17, 73);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Size = new System.Drawing.Size(275, 20);
            this.emailTextBox.TabIndex = 3;
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Location = new System.Drawing.Point(13, 56);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(101, 13);
            this.emailLabel.TabIndex = 2;
            this.emailLabel.Text = "FEEDBACK_EMAIL";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.Location = new System.Drawing.Point(17, 33);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(275, 20);
            this.nameTextBox.TabIndex = 1;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(14, 16);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(100, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "FEEDBACK_NAME";
            // 
            // FeedbackMoreDetails
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(632, 451);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FeedbackMoreDetails";
            this.Text = "FEEDBACK_PROVIDE_MORE_DETAILS_TITLE";
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.grpComments.ResumeLayout(false);
            this.grpComments.PerformLayout();
            this.grpFactors.ResumeLayout(false);
            this.grpFactors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.installEvaluator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.robustnessEvaluator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.securityEvaluator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scalabilityEvaluator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.performanceEvaluator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.easeOfUseEvaluator)).EndInit();
            this.grpContactInfo.ResumeLayout(false);
            this.grpContactInfo.PerformLayout();
            this.ResumeLayout(false);

        }
	}
}
