/*
 * Extender provider that adds RequiredRole and LockdownMethod properties to menus and controls,
 * and locks a component down when the current roles lack its required role. Per-component settings
 * live in a Hashtable of Properties entries, and an entry is dropped once its role is empty and
 * its method DontLock. Setting CurrentRoles parses the role list and, at runtime with AutoReset
 * on, calls Reset, which compares each component's needed action from ActionFor with the last one
 * applied, undoing the old action before applying the new. Apply flips Enabled, Visible or
 * ReadOnly by reflection, or raises LockdownNeeded for Custom.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Controls;

namespace Alvovio.UI.Controls
{
	[ProvideProperty("LockdownMethod", typeof(Component))]
	[ToolboxBitmap(typeof(ErrorProvider))]
	[ProvideProperty("RequiredRole", typeof(Component))]
	public class Lockdown : System.ComponentModel.Component, IExtenderProvider
	{
		public enum Method
		{
			DontLock,
			Disable,
			Hide,
			ReadOnly,
			Intercept,
			Custom
		}
		/// <summary>
		/// Lockable is true only when both a non-empty role and a method other than DontLock are
		/// set; LastMethodUsed records what Apply last did so Reset can undo it.
		/// </summary>
		class Properties
		{
			public string RequiredRole;
			public Method Method;
			public Method LastMethodUsed;
			public Properties()
			{
				this.RequiredRole = "";
				// A component that is given only a role is therefore locked by disabling.
				this.Method = Method.Disable;
				this.LastMethodUsed = Method.DontLock;
			}
			public bool Lockable
			{
				get
				{
					return (Method != Method.DontLock 
						&& RequiredRole != "");
				}
			}
		}

		// Event support
		public delegate void LockdownNeededHandler(object sender, LockdownNeededEventArgs e);
		public class LockdownNeededEventArgs
		{
			public readonly Component Component;
			public readonly string RequiredRole;
			public readonly Lockdown.Method Method;
			public readonly bool Reverse;
			public LockdownNeededEventArgs(Component c, string requiredRole, Method method, bool reverse)
			{
				this.Component = c;
				this.RequiredRole = requiredRole;
				this.Method = method;
				this.Reverse = reverse;
			}
		}

		const Method DEFAULT_METHOD = Method.DontLock;
		const string DEFAULT_REQROLE = "";
		public event LockdownNeededHandler LockdownNeeded;

		string[] mRoles;
		bool mCaseSensitive;
		/// <summary>
		/// Keyed by component; entries exist only for components with non-default settings.
		/// </summary>
		Hashtable mMap = new Hashtable(20, (float) 0.7);
		bool mSimulated;
		bool mAutoReset=true;

		public Lockdown()
		{
		}
		bool IExtenderProvider.CanExtend(object target)
		{
			// handle only menus and controls
			return (target is Menu || target is Control) 
				&& (target is Lockdown == false);
		}
	
		/// <summary>
		/// A null role is treated as empty and surrounding spaces are trimmed. An unmapped
		/// component with an empty role is not stored; a mapped one is removed once its role and
		/// method are both back to defaults.
		/// </summary>
		public void SetRequiredRole(Component c, string value)
		{
			if (value == null)
			{
				value = "";
			}
			value = value.Trim();
			Properties p;
			if (mMap.ContainsKey(c) == false)
			{
				if (value == "")
				{
					// redundant, don't store
					return;
				}
				p = new Properties();
				p.RequiredRole = value;
				mMap[c] = p;
			}
			else
			{
				p = (Properties) mMap[c];
				if (PropertiesAreDefault(value, p.Method))
				{
					mMap.Remove(c);
				}
				p.RequiredRole = value;
			}
		}
		[DefaultValue("")]
		public string GetRequiredRole(System.ComponentModel.Component c)
		{
			string ret = "";
			if (mMap.ContainsKey(c))
			{
				ret = ((Properties) mMap[c]).RequiredRole;
			}
			return ret;
		}
		public void SetLockdownMethod(Component c, Method value)
		{
			Properties p;
			if (mMap.ContainsKey(c) == false)
			{
				// Only DontLock is skipped; any other method creates an entry with an empty role,
				// which stays unlockable until a role is set.
				if ((int) value == (int) DEFAULT_METHOD)
				{
					// redundant, don't store
					return;
				}
				p = new Properties();
				p.Method = value;
				mMap[c] = p;
			}
			else
			{
				p = (Properties) mMap[c];
				if (PropertiesAreDefault(p.RequiredRole, value))
				{
					mMap.Remove(c);
				}
				p.Method = value;
			}
		}
		[DefaultValue(Method.DontLock)]
		public Method GetLockdownMethod(Component c)
		{
			Method ret = Method.DontLock;
			if (mMap.ContainsKey(c))
			{
				ret = ((Properties) mMap[c]).Method;
			}
			return ret;
		}
		bool PropertiesAreDefault(string rr, Method method)
		{
			return rr == "" && method == Method.DontLock;
		}
		/// <summary>
		/// Example, case-insensitive: " Admin, ,User " becomes "admin, ,user", splits into admin,
		/// empty and user, and yields {admin, user}. Returns null rather than an empty array when
		/// no role remains.
		/// </summary>
		public static string[] RolesStringToArray(string commaDelimitedListOfRoles, bool caseSensitive)
		{
			string value = commaDelimitedListOfRoles;
			if (value == null)
			{
				value = "";
			}
			value = value.Trim();
			if (!caseSensitive)
			{
				value = value.ToLower();
			}
			string[] parts = value.Split(',');
			int len = 0;
			for (int i=0; i<parts.Length; i++)
			{
				parts[i] = parts[i].Trim();
				if (parts[i].Length > 0)
				{
					len++;
				}
			}
			string[] roles = null;
			if (len > 0)
			{
				roles = new string[len];
				len = 0;
				for (int i=0; i<parts.Length; i++)
				{
					if (parts[i].Length > 0)
					{
						roles[len++] = parts[i];
					}
				}
			}
			return roles;
		}
		/// <summary>
		/// Skips null and empty entries and joins the rest with ", ", so {admin, user} gives
		/// "admin, user"; null input gives an empty string.
		/// </summary>
		public static string RolesArrayToString(string[] roles, bool caseSensitive)
		{
			string ret="";
			if (roles != null)
			{
				foreach(string role in roles)
				{
					if (role != null && role != "")
					{
						ret += role + ", ";
					}
				}
			}
			if (ret.EndsWith(", "))
			{
				ret = ret.Substring(0, ret.Length - 2);
			}
			if (!caseSensitive)
			{
				ret = ret.ToLower();
			}
			return ret;
		}
		/// <summary>
		/// Components whose needed action equals the last applied one are left untouched, so
		/// repeated calls do not re-fire Custom events.
		/// </summary>
		public void Reset()
		{
			if (mMap != null)
			{
				// for each component
				IDictionaryEnumerator iter = mMap.GetEnumerator();
				while(iter.MoveNext())
				{
					Component c = (Component) iter.Key;
					Properties p = (Properties) iter.Value;
					Method m = ActionFor(c);
					if (p.LastMethodUsed != m)
					{
						// reverse it
						Apply(c, p.LastMethodUsed, true);
						// apply new lockdown
						Apply(c, m, false);
					}
				}
			}
		}
		/// <summary>
		/// Calls the property's set accessor by name; a type without a public setter of that name
		/// is silently left alone.
		/// </summary>
		void InvokeBoolPropertySetter(object o, string propertyName, bool value)
		{
			Type t = o.GetType();
			System.Reflection.MethodInfo mi = t.GetMethod("set_" + propertyName);
			if (mi != null)
			{
				object[] parms = new object[1];
				parms[0] = value;
				mi.Invoke(o, parms);
			}
		}
		/// <summary>
		/// With reverse false the lock is applied: Disable sets Enabled false, Hide sets Visible
		/// false, ReadOnly sets ReadOnly true; reverse true undoes it. Intercept and DontLock
		/// change nothing here, and a component with no entry gets no LastMethodUsed update.
		/// </summary>
		public void Apply(Component c, Method m, bool reverse)
		{
			Properties p=null;
			if (mMap.ContainsKey(c))
			{
				p = (Properties) mMap[c];
			}
			switch(m)
			{
				case Method.Custom:
					string str = p == null ? string.Empty : p.RequiredRole;
					OnLockdownNeeded(new LockdownNeededEventArgs(c, str, m, reverse));
					break;
				case Method.Disable:
					InvokeBoolPropertySetter(c, "Enabled", reverse);
					break;
				case Method.Hide:
					InvokeBoolPropertySetter(c, "Visible", reverse);
					break;
				case Method.ReadOnly:
					InvokeBoolPropertySetter(c, "ReadOnly", !reverse);
					break;
			}
			if (p != null)
			{
				// A reversal leaves nothing applied, which is recorded as DontLock.
				p.LastMethodUsed = reverse ? Method.DontLock : m;
			}
		}

		/// <summary>
		/// Exact ordinal match; callers lowercase requiredRole themselves when not case sensitive.
		/// roles must be non-null, as foreach over null throws.
		/// </summary>
		public static bool RequiredRoleIsPresent(string requiredRole, string[] roles)
		{
			// use simple linear search
			foreach(string role in roles)
			{
				if (role == requiredRole)
				{
					// done
					return true;
				}
			}
			// not found
			return false;
		}

		/// <summary>
		/// Returns the configured method only when the entry is lockable, a role list is set and
		/// the required role is missing from it; otherwise DontLock. With no roles assigned yet,
		/// nothing is locked.
		/// </summary>
		public Method ActionFor(Component c)
		{
			Method ret=Method.DontLock;
			if (mMap.ContainsKey(c))
			{
				Properties p = (Properties) mMap[c];
				if (p.Lockable && mRoles != null)
				{
					// When CaseSensitive was off at parse time, mRoles were lowercased, so the
					// required role is lowercased to match.
					if (!RequiredRoleIsPresent(mCaseSensitive ? p.RequiredRole : p.RequiredRole.ToLower(), mRoles))
					{
						// lockdown needed
						ret = p.Method;
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// Apply does nothing for Intercept, so callers use this check to decide for themselves
		/// whether to block an action.
		/// </summary>
		public bool Intercept(Component c)
		{
			return ActionFor(c) == Method.Intercept;
		}
		[DefaultValue(Method.DontLock)]
		public string CurrentRoles
		{
			get
			{
				return RolesArrayToString(mRoles, mCaseSensitive);
			}
			set
			{
				mRoles = RolesStringToArray(value, this.CaseSensitive);
				// True at runtime, meaning either there is no site or the site is not in design
				// mode.
				bool dt = this.Site == null || !this.Site.DesignMode;
				if (mAutoReset)
				{
					if (dt)
					{
						// in runtime, reset immediately
						Reset();
					}
				}
			}
		}
		[DesignOnly(true)]
		[DefaultValue(false)]
		public bool Simulated
		{
			get
			{
				return mSimulated;
			}
			// Takes effect only in design mode: true applies each component's needed action and
			// false reverses it, previewing the lockdown in the designer.
			set
			{
				if (Site.DesignMode)
				{
					mSimulated = value;
					if (mMap != null)
					{
						// for each component
						IDictionaryEnumerator iter = mMap.GetEnumerator();
						while(iter.MoveNext())
						{
							Component c = (Component) iter.Key;
							Method m = ActionFor(c);
							Apply(c, m, !mSimulated);
						}
					}
				}
			}
		}
		[DefaultValue(false)]
		public bool CaseSensitive
		{
			get
			{
				return mCaseSensitive;
			}
			set
			{
				mCaseSensitive = value;
			}
		}
		[DefaultValue(true)]
		public bool AutoReset
		{
			get
			{
				return mAutoReset;
			}
			set
			{
				mAutoReset = value;
			}
		}

        protected virtual void OnLockdownNeeded(LockdownNeededEventArgs e)
		{
			if (LockdownNeeded != null)
			{
				LockdownNeeded(this, e);
			}
		}
	}
}
