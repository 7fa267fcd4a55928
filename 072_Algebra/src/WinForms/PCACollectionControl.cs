/*
 * A user control that holds a PCA data collection and a settings object, mirrors their state in
 * its buttons and check boxes, and lets the user add, clear, load, append, save and plot data. The
 * Data and Settings setters move change-event subscriptions to the new object and call
 * UpdateControl, so any change to either refreshes the UI. Adding goes through the AddClicked
 * event, whose subscribers provide the item. Add then asks for a group label if one is missing and
 * records it in a list shared by all instances.
 */
using System;
using System.Collections.Generic;

namespace Algebra.WinForms
{
	/// <summary>
	/// Summary description for PCACollectionControl.
	/// </summary>
	public partial class PCACollectionControl : System.Windows.Forms.UserControl
	{
		#region	Fields

		private Algebra.PCA.PCADataCollection data = null;
		private PCACollectionControlSettings settings = null;
		/// <summary>
		/// Decides how many of the three sensor boxes are visible. Any value above 2 shows all
		/// three.
		/// </summary>
		private int sensorCount = 3;

		#endregion

		#region	Constructor

		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		public PCACollectionControl()
		{
			InitializeComponent();
			// Assigned through the properties rather than the fields, so the change handlers are
			// attached and UpdateControl runs after InitializeComponent has created the child
			// controls.
			Data = new Algebra.PCA.PCADataCollection();
			Settings = new PCACollectionControlSettings();
			this.Disposed += new EventHandler(PCACollectionControl_Disposed);
		}

		private void PCACollectionControl_Disposed(object sender, EventArgs e)
		{
			// Setting both to null detaches this control's handlers from the collection and the
			// settings. The setters call UpdateControl only while IsDisposed is false.
			Data = null;
			Settings = null;
		}

		#endregion

		#region	Update

		/// <summary>
		/// Rebuilds the UI from Data, Settings and the AddClicked subscribers, and disables the
		/// whole control when there is no data. Example: with 1 item, Clear and Save are enabled,
		/// Calculate (which needs 2) is disabled, and the load button reads "Append...".
		/// </summary>
		public void UpdateControl()
		{
			if (Data == null)
			{
				Enabled = false;
				labelNrPoints.Text = "-";
			}
			else
			{
				Enabled = true;
				labelNrPoints.Text = Data.Count.ToString();

				buttonAdd.Enabled = ( realAddClicked != null );
				buttonClear.Enabled = ( Data.Count >= 1 );
				buttonCalculate.Enabled = ( Data.Count >= 2 );
				buttonSave.Enabled = ( Data.Count >= 1 );
				if ( Data.Count == 0 )
				{
					buttonLoad.Text = "Load...";
				}
				else
				{
					buttonLoad.Text = "Append...";
				}
				// Sensor selection is locked once the collection holds any item.
				cbS0.Enabled = ( Data.Count <= 0 );
				cbS1.Enabled = ( Data.Count <= 0 );
				cbS2.Enabled = ( Data.Count <= 0 );

				cbS0.Visible =( SensorCount > 0 );
				cbS1.Visible =( SensorCount > 1 );
				cbS2.Visible =( SensorCount > 2 );

				// Writing Checked raises the box handlers, which write the value back into the
				// settings. The settings setters ignore unchanged values, so this settles after at
				// most one extra round.
				if ( Settings != null )
				{
					cbS0.Checked = Settings.S0;
					cbS1.Checked = Settings.S1;
					cbS2.Checked = Settings.S2;
					cbScaled.Checked = Settings.Scaled;
					cbCentered.Checked = settings.Centered;
					rbFeature.Checked = !settings.UseRaw;
					rbRaw.Checked = settings.UseRaw;
				}
			}
		}

		private void Data_ContentsChanged(object sender, EventArgs e)
		{
			UpdateControl();
		}

		private void Settings_SettingsChanged(object sender, EventArgs e)
		{
			UpdateControl();
		}

		#endregion

		#region	Properties

		[System.ComponentModel.Category("EPO")]
		[System.ComponentModel.DefaultValue(3)]
		[System.ComponentModel.Browsable(false)]
		public int SensorCount
		{
			get
			{
				return this.sensorCount;
			}
			set
			{
				this.sensorCount = value;
				UpdateControl();
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("EPO")]
		public Algebra.PCA.PCADataCollection Data
		{
			get
			{
				return this.data;
			}
			set
			{
				// Removing with a fresh delegate instance works because delegates compare equal by
				// target and method.
				if (this.data != null)
				{
					this.data.ContentsChanged -= new EventHandler(Data_ContentsChanged);
				}

				this.data = value;

				if (this.data != null)
				{
					this.data.ContentsChanged += new EventHandler(Data_ContentsChanged);
				}

				if ( !IsDisposed )
				{
					UpdateControl();
				}
			}
		}

		[System.ComponentModel.Category("EPO")]
		[System.ComponentModel.Browsable(false)]
		public PCACollectionControlSettings Settings
		{
			get
			{
				return this.settings;
			}
			set
			{
				if (this.settings != null)
				{
					this.settings.SettingsChanged -= new EventHandler(Settings_SettingsChanged);
				}

				this.settings = value;

				if (this.settings != null)
				{
					this.settings.SettingsChanged += new EventHandler(Settings_SettingsChanged);
				}

				if ( !IsDisposed )
				{
					UpdateControl();
				}
			}
		}

		#region	AddClicked

		/// <summary>
		/// Backing delegate for AddClicked. UpdateControl reads it to enable Add only when a
		/// subscriber exists.
		/// </summary>
		private EventHandler<PCACollectionAddEventArgs> realAddClicked;

		[System.ComponentModel.Category("EPO")]
		public event EventHandler<PCACollectionAddEventArgs> AddClicked
		{
			// Each subscribe or unsubscribe refreshes the UI so the Add button follows the
			// subscriber count.
			add
			{
				this.realAddClicked += value;
				UpdateControl();
			}
			remove
			{
				this.realAddClicked -= value;
				UpdateControl();
			}
		}

		protected void OnAddClicked(PCACollectionAddEventArgs e)
		{
			if ( realAddClicked != null )
			{
				realAddClicked(this, e);
			}
		}
		#endregion

		#region	KnownGroupLabels

		/// <summary>
		/// Static, so group names entered in any instance are offered by every instance for the
		/// rest of the process. Duplicates are not stored.
		/// </summary>
		static List<String> knownGroupNames = new List<String>();

		/// <summary>
		/// Returns false if the group dialog is not confirmed with OK; otherwise it returns the
		/// collection's own Add result. The group name is recorded even when the collection then
		/// rejects the item.
		/// </summary>
		public bool Add(Algebra.PCA.PCAData data)
		{
			if ( String.IsNullOrEmpty(data.Group) )
			{ // Ask for group (cannot be null/emppty)
				using ( PCAGroupLabels dialog = new PCAGroupLabels() )
				{
					dialog.SetupKnownLabels(knownGroupNames.ToArray());
					if ( dialog.ShowDialog()!=System.Windows.Forms.DialogResult.OK )
					{
						return false;
					}
					data.Group = dialog.GroupLabel;
				}
			}
			
			if ( !knownGroupNames.Contains(data.Group) )
			{
				knownGroupNames.Add(data.Group);
			}

			bool result = Data.Add(data);
			UpdateControl();

			return result;
		}

		#endregion

		#endregion	

		#region	Event handlers

		private void buttonAdd_Click( object sender, System.EventArgs e)
		{
			// Subscribers fill ea.Data. Either Cancel or a null Data ends the click with no
			// change.
			PCACollectionAddEventArgs ea = new PCACollectionAddEventArgs(Settings);
			OnAddClicked(ea);
			if (ea.Cancel)
			{
				return;
			}
			if (ea.Data == null)
			{
				return;
			}

			Add( ea.Data );
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			Data.Clear();
			UpdateControl();
		}

		private void buttonCalculate_Click(object sender, System.EventArgs e)
		{
			// The dialog starts at 99.9. On OK, the chosen percentage and the two check boxes are
			// written into the collection, any earlier Result is cleared, and a new plot window is
			// opened with a fresh settings copy from Clone.
			using ( RequiredPercentage dialog = new RequiredPercentage() )
			{
				dialog.nudPercentage.Value = 99.9M;
				if ( dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK )
				{
					Data.Percentage = (double) dialog.nudPercentage.Value;
					data.Result = null;
					
					Data.ScaleData = cbScaled.Checked;
					Data.CenterData = cbCentered.Checked;

					PCAPlot ff = new PCAPlot(Settings.Clone(),Data.Clone());
					ff.Show();
				}
			}
		}

		private void buttonLoad_Click( object sender, System.EventArgs e)
		{
			if ( openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					Algebra.PCA.PCAStorage storage = Algebra.PCA.PCAStorage.Load(openFileDialog.FileName);
					// Stored settings are applied only when the collection is empty. When
					// appending, the current settings stay and each item must be accepted by
					// Data.Add. A rejected item stops the load with a message, and any items added
					// before it remain.
					if ( ( storage.Settings != null )
						&& ( Data.Count == 0 ) )
					{
						Settings.AssignFrom(storage.Settings);
					}
					foreach ( Algebra.PCA.PCAData data in storage.Data )
					{
						if ( !Data.Add(data) )
						{
							throw new System.ApplicationException("Unable to append data (settings are different, clear first)");
						}
					}
				}
				catch ( Exception ex )
				{
					// Errors from reading, parsing or the append check are reported in a message
					// box instead of propagating.
					System.Windows.Forms.MessageBox.Show(this,ex.Message,"Unable to load PCA data",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			if (saveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					// Wraps the live settings and collection directly, so the file reflects their
					// state at the moment of saving.
					Algebra.PCA.PCAStorage storage = new Algebra.PCA.PCAStorage(Settings,this.Data);
					storage.Save(saveFileDialog.FileName);
				}
				catch ( Exception ex )
				{
					System.Windows.Forms.MessageBox.Show(this,ex.Message,"Unable to save PCA data",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
			}
		}

		#endregion

		#region	Properties

		/// <summary>
		/// Writing Percent also writes Data.Percentage, so Data must be non-null. Calculate later
		/// overwrites Data.Percentage with the dialog value.
		/// </summary>
		private double percent = 99.9;
		[System.ComponentModel.Category("EPO")]
		public double Percent
		{
			get
			{
				return this.percent;
			}
			set
			{
				this.percent = value;
				Data.Percentage = value;
			}
		}

		#endregion

		#region	Settings events

		private void cbS0_CheckedChanged(object sender, System.EventArgs e)
		{
			// A box beyond SensorCount counts as unchecked, so those sensors are never selected; a box
			// hidden only because a parent is hidden keeps its checked state.
			Settings.S0 = cbS0.Checked && ( SensorCount > 0 );
		}

		private void cbS1_CheckedChanged(object sender, System.EventArgs e)
		{
			Settings.S1 = cbS1.Checked && ( SensorCount > 1 );
		}

		private void cbS2_CheckedChanged(object sender, System.EventArgs e)
		{
			Settings.S2 = cbS2.Checked && ( SensorCount > 2 );
		}

		private void cbScaled_CheckedChanged(object sender, System.EventArgs e)
		{
			Settings.Scaled = cbScaled.Checked;
		}

		private void cbCentered_CheckedChanged(object sender, System.EventArgs e)
		{
			settings.Centered = cbCentered.Checked;
		}
		#endregion

		private void rbRaw_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the two radio buttons opposite. Setting the other button raises its handler,
			// which assigns this button the value it already has, so the pair settles after one
			// round.
			rbFeature.Checked = !rbRaw.Checked;
			settings.UseRaw = rbRaw.Checked;
		}

		private void rbFeature_CheckedChanged(object sender, System.EventArgs e)
		{
			rbRaw.Checked = !rbFeature.Checked;
			settings.UseRaw = rbRaw.Checked;
		}
	}
}
