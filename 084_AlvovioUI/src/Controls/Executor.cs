using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms ;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Use this instance of the Executor class to hook commands to UI items.
	/// </summary>
	/// <example>
	/// In this example, the UI element used is a language neutral symbol.
	/// <code>
	/// // Create a symbol that represents a delete operation: 
	/// Symbol deleteSymbol = new Symbol("delete.gif");
	/// SymbolCommand command = new DeleteCommand();
	/// command.Target = deleteSymbol;
	/// // create a commandExecutor
	/// Executor commandExecutor=new Executor();
	/// // add the deleteSymbol and delete comman ot the executor
	/// commandExecutor.TriggerAdded(deleteSymbol,command); 
	/// </code>
	/// In this example, the UI element used is form that when closed,
	/// re-queries the database for new data.
	/// <code>
	/// // Associate a command with the CHANGE OWNER dialog and Refresh the database if the dialog is closed.
	/// CommandDispatcher refreshCommand = new CommandDispatcher();
	/// SNAApplication.dbDispatcher.ViewChanged += new ViewDispatcherEventHandler(refreshCommand.Act);
	/// refreshCommand.Command=new RefreshCommand();
	/// ((SNAFormBase)ChangeOwner.ActiveForm).TriggerAdded(ChangeOwner,refreshCommand);
	/// </code>
	/// </example>
	public class Executor
	{
		#region Constants

		/// <summary>
		/// Use this when referring to the "Enabled" property because property
		/// names are the first part of a command's key.  This value should be
		/// consistent with that which is output in the Properties dialog.
		/// </summary>
		public const string DEFAULT_ENABLED_PROPERTY_NAME = "Enabled";

		/// <summary>
		/// Use this when referring to the "Checked" property because property
		/// names are the first part of a command's key.  This value should be
		/// consistent with that which is output in the Properties dialog.
		/// </summary>
		public const string DEFAULT_CHECKED_PROPERTY_NAME = "Checked";

        /// <summary>
        /// Use this when referring to the "Click" event because event
        /// names are the first part of a command's key.  This value should be
        /// consistent with that which is output in the Properties dialog.
        /// </summary>
        public const string DEFAULT_CLICK_EVENT_NAME = "Click";

		#endregion

		#region Properties

		/// <summary>
		/// A list of items that have been "hooked" to Command objects
		/// </summary>
		protected Hashtable Triggers
		{
			get { return this.triggerHashTable; }
		}

		#endregion

		#region Methods
		/// <summary>
		/// Sets the Enabled state of the trigger
		/// </summary>
		/// <param name="item">the trigger</param>
		/// <param name="enabled">True if the trigger is to be enabled</param>
		public virtual void SetEnabled(Object item, bool enabled)
		{
			// call the generic routine for setting the Enabled
			this.InvokeBoolPropertySetter(item, DEFAULT_ENABLED_PROPERTY_NAME, enabled);
		}

        /// <summary>
        /// Sets the Checked state of the trigger
        /// </summary>
        /// <param name="item">the trigger</param>
        /// <param name="bChecked">True if the trigger is to be checked</param>
        public virtual void SetChecked(Object item, bool bChecked)
        {
            // Call the generic routine for setting the Checked property
            this.InvokeBoolPropertySetter(item, DEFAULT_CHECKED_PROPERTY_NAME, bChecked);
        }

		/// <summary>
		/// Retrieves the command for the specified item, which must be in our 
		/// triggerHashTable.
		/// </summary>
		/// <param name="item">the key to item we are looking for</param>
		/// <returns>null or item is not found, else the associated command</returns>
		protected Command GetCommandForTrigger(Object item)
		{
			// The lookup uses the item's Equals and GetHashCode, so two distinct items that
			// compare equal share one command entry.
			if(this.triggerHashTable.ContainsKey(item))
			{
				return this.triggerHashTable[item] as Command;
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// Sets the boolean property for the Object to the specified value.
        /// </summary>
        /// <param name="o">the Object that has the property</param>
        /// <param name="propertyName">the name of the property</param>
        /// <param name="value">True of false value</param>
        /// <returns>True if the property was found and set, else false</returns>
        protected bool InvokeBoolPropertySetter(Object o, string propertyName, bool value)
        {
            // Get the type object for the target
            Type t = o.GetType();

            // Find the property and set the value
            PropertyInfo p = t.GetProperty(propertyName);
            // A missing property is not an error; the caller only learns of it through the false
            // return. A property with no public setter still throws from SetValue.
            if(p != null)
            {
                p.SetValue(o, value, null);
            }

            // Return whether it was set
            return (p != null);
        }

        /// <summary>
        /// Executes the command for the specified target.
        /// </summary>
        /// <param name="sender">target object (will be the key)</param>
        /// <param name="e">EventArgs</param>
        protected void Execute(Object sender, EventArgs e)
        {
            // For mouse clicks only the left button runs the command. Any other EventArgs, such as
            // a keyboard-activated Click, always runs it.
            if(e is MouseEventArgs)
            {
                MouseEventArgs me = (e as MouseEventArgs);
                if(me.Button == MouseButtons.Left)
                {
                    Command command = GetCommandForTrigger(sender);
                    if(command != null)
                    {
                        command.Execute();
                    }
                }
            }
            else
            {
                Command command = GetCommandForTrigger(sender);
                if(command != null)
                {
                    command.Execute();
                }
            }
        }
		#endregion

		#region Event Handlers

		/// <summary>
		/// Adds the specified trigger and command to the trigger hash table.
		/// </summary>
		/// <exception cref="ArgumentNullException"> if trigger is null.</exception>
		/// <param name="item">An UI element that will be used to execute the command</param>
		/// <param name="cmd"> The Command that will be executed when the trigger is activated</param>
		public virtual void TriggerAdded(Object item, Command cmd)
		{
			// Hashtable.Add throws on a null item or on an item already present, and it throws
			// before the Click hook below, so a duplicate never gets a second handler.
			this.Triggers.Add(item, cmd);
            
            // Determine the "Click" event for the item.  Not all items have it.
            Type t = item.GetType();
            // Items with no public Click event are stored but never run their command through this
            // path. A subclass has to hook another event for them.
            EventInfo e = t.GetEvent(DEFAULT_CLICK_EVENT_NAME);
            if(e != null)
            {
                // Hook the event.
                e.AddEventHandler(item, new EventHandler(this.Execute ));
            }
        }

        #endregion

        /// <summary>
        /// This hash table contains triggers and commands.  All commands need 
        /// a trigger (such as an object with events).
        /// The DataGridView takes the GetHashCode() value of row elements, so that 
        /// we have to keep the row objects alive in global space.
        /// </summary>
        private Hashtable triggerHashTable = new Hashtable();
	}
}
