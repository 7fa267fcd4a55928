/*
 * Represents a named UI action whose enabled, checked and authorization state is mirrored onto any
 * number of trigger objects held in its nested TriggerList. Each state change is pushed to each
 * trigger through the executor that the owning CommandManager returns for it, so Manager must be
 * set before triggers are added or state is changed. Shared trigger properties such as image,
 * tooltip and shortcut keys are read from the first trigger that exposes them and written to every
 * trigger by reflection. Execute and ProcessUpdates raise the handlers passed to the constructor.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using Alvovio.UI.UsageAnalysis;
using System.Drawing;

using Alvovio.UI;

namespace Alvovio.UI.Controls
{
	public class Command
	{
		private const string TOOLTIP_PROPERTY_NAME = "ToolTipText";
		private const string IMAGE_PROPERTY_NAME = "Image";
		private const string SHORTCUT_KEYS_PROPERTY_NAME = "ShortcutKeys";


		#region Members

		private TriggerList mTriggers;
		public enum	ValidSelection
		{
			NOT_SELECTION_BASED,
			ONE_ITEM_SELECTED,
			MULTIPLE_ITEMS_SELECTED
		};

		private CommandManager mManager;
		private string mName;
		private bool mChecked;
		private Command.ValidSelection validSelection=ValidSelection.NOT_SELECTION_BASED;

		public delegate void UpdateHandler(Command cmd);
		public event UpdateHandler OnUpdate;

		public delegate void ExecuteHandler(Command cmd);
		public event ExecuteHandler OnExecute;
		
		#endregion

		#region AccessMethods

		#region	Public Methods

		public bool	Enabled
		{
			get
			{
				return mEnabled;
			}
			// An unauthorized command is always stored as disabled whatever value is given, and
			// the resulting state is then pushed to every trigger.
			set
			{
				// Don't allow ENABLE verb if unathorized
				if (!mAuthorized)
				{
					mEnabled = false;
				}
				else
				{
					mEnabled = value;
				}
				
				foreach(Object obj in mTriggers)
				{
					Manager.GetExecutor(obj).SetEnabled(obj, mEnabled);
				}
			}
		}

		public bool	Checked
		{
			get
			{
				return mChecked;
			}
			set
			{
				mChecked = value;

				foreach(Object obj in mTriggers)
				{
					Manager.GetExecutor(obj).SetChecked(obj, mChecked); 
				}
			}
		}

		public bool Authorized
		{
			get
			{
				return mAuthorized;
			}
			// Setting true does not re-enable the command; Enabled keeps whatever value it had and
			// must be set again.
			set
			{
				mAuthorized = value;
				if (!mAuthorized)
				{
					// Don't allow ENABLE verb if unathorized
					Enabled = false;
				}
			}
		}

		public ValidSelection ValidSelectionType
		{
			get
			{
				return validSelection;
			}
			set
			{
				validSelection = value;
			}
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Only the authorization flag is checked here, so a disabled but authorized command still
		/// runs its handlers.
		/// </summary>
		public void Execute()
		{
			if (mAuthorized && OnExecute != null)
			{
				OnExecute(this);
			}
		}



		#endregion

		#region InternalMethods

		internal void ProcessUpdates()
		{
			if (OnUpdate != null)
			{
				OnUpdate(this);
			}
		}


		// Support for common properties
		object GetTriggerWithProperty(string propertyName)
		{
			// Returns the first trigger whose runtime type has a public property of this name, or
			// null when none does or the list is null.
			object result = null;
			Type t;
			PropertyInfo pi;
			if (mTriggers != null)
			{
				foreach(object o in mTriggers)
				{
					t = o.GetType();
					pi = t.GetProperty(propertyName);
					if (pi != null)
					{
						result = o;
						break;
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Triggers lacking the property are skipped, since InvokePropertySetter only sets it when
		/// the lookup finds it.
		/// </summary>
		void SetAllProperties(string propertyName, object value)
		{
			if (mTriggers != null)
			{				
				foreach(object o in mTriggers)
				{
					InvokePropertySetter(o, propertyName, value);
				}
			}
		}

		public Keys ShortcutKeys
		{
			get
			{
				object ret = GetPropertyFromTrigger(SHORTCUT_KEYS_PROPERTY_NAME);
				if (ret == null)
				{
					// Without this, casting a null result to Keys would throw; with no trigger
					// exposing ShortcutKeys the getter yields Keys.None.
					ret = System.Windows.Forms.Keys.None;
				}
				return (Keys)ret;
			}
			set
			{
				SetAllProperties(SHORTCUT_KEYS_PROPERTY_NAME, value);
			}		
		}

		public Image Image
		{
			get
			{
				return GetPropertyFromTrigger(IMAGE_PROPERTY_NAME) as Image;
			}
			set
			{
				SetAllProperties(IMAGE_PROPERTY_NAME, value);
			}		
		}


		public string ToolTipText
		{
			get
			{
				return GetPropertyFromTrigger(TOOLTIP_PROPERTY_NAME) as string;
			}
			set
			{
				SetAllProperties(TOOLTIP_PROPERTY_NAME, value);
			}		
		}

		object GetPropertyFromTrigger(string propertyName)
		{
			object result=null;
			object t = GetTriggerWithProperty(propertyName);
			if (t != null)
			{
				result = InvokePropertyGetter(t, propertyName);				
			}
			return result;
		}

		bool InvokePropertySetter(object o, string propertyName, object value)
		{
			Type t = o.GetType();
			PropertyInfo pi = t.GetProperty(propertyName);
			if (pi != null)
			{
				pi.SetValue(o, value, null);
			}
			return pi != null;
		}

		object InvokePropertyGetter(object o, string propertyName)
		{
			Type t = o.GetType();
			PropertyInfo pi = t.GetProperty(propertyName);
			if (pi != null)
			{
				return pi.GetValue(o, null);				
			}
			return null;
		}

		// the manager uses these to create and execute triggers
		public TriggerList Triggers
		{
			get
			{
				return mTriggers;
			}
		}


		// name must be unique to succesfully add to command manager
		public string Name
		{
			get
			{
				return mName;
			}
			// Re-keys the command in the manager by removing the old name and re-adding the
			// command under the new one. If that throws, the old name is restored, and the command
			// is re-added only if its old entry is gone.
			set
			{
				if (value != mName)
				{
					CommandManager cmdMgr = Manager;
					string tempName = mName;
					mName=value;
					if (cmdMgr != null)
					{
						try
						{
							cmdMgr.Commands.Remove(tempName);
							cmdMgr.Commands.Add(this);
						}
						catch(Exception e)
						{
							Alvovio.UI.Forms.AlertDialog.Show("Can't change name of command.\n" + e.ToString());
							mName = tempName;
							if (!cmdMgr.Commands.Contains(tempName))
							{
								cmdMgr.Commands.Add(this);
							}
						}
					}
				}
			}
		}

		private bool mEnabled=true;
		private bool mAuthorized=true;
		#endregion
		#endregion
		
		/// <summary>
		/// MemberwiseClone is shallow, so the copy shares the same TriggerList instance, whose
		/// owner remains the original command, and the same manager and handlers.
		/// </summary>
		public Command MakeCopy()
		{
			return (Command)MemberwiseClone();
		}

		// Internal manager stuff
		internal CommandManager Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				mManager = value;
			}
		}




		/// <summary>
		/// A null handler adds nothing, and Execute and ProcessUpdates check for null before
		/// invoking.
		/// </summary>
		public Command(string name, ExecuteHandler executeHandler, UpdateHandler updateHandler)
		{
			mTriggers = new TriggerList(this);
			this.mName = name;
			OnUpdate += updateHandler;
			OnExecute += executeHandler;
		}


		#region TriggerList

		public class TriggerList:System.Collections.CollectionBase
		{
			Command mCommand;
			internal TriggerList(Command cmd)
			{
				mCommand = cmd;
			}

			/// <summary>
			/// By now OnInsertComplete has run; reassigning Enabled and Checked to themselves then
			/// pushes the command's current state to the new trigger along with all others.
			/// </summary>
			public void Add(object trigger)
			{
				this.List.Add(trigger);
				mCommand.Enabled = mCommand.Enabled;
				mCommand.Checked = mCommand.Checked;
			}
			public void Add(object[] items)
			{
				foreach (object t in items)
				{
					this.Add(t);
				}
				mCommand.Enabled = mCommand.Enabled;
				mCommand.Checked = mCommand.Checked;
			}

			public void Remove(object trigger)
			{
				this.List.Remove(trigger);
			}

			public object this[int index]
			{
				get
				{
					return this.List[index];
				}
			}


			/// <summary>
			/// Runs after each insertion and tells the trigger's executor that the trigger now
			/// belongs to this command.
			/// </summary>
			protected override void OnInsertComplete(int index, object value)
			{
				mCommand.Manager.GetExecutor(value).TriggerAdded(value, mCommand);
			}
		}

		#endregion

	}
}
