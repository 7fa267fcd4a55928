/*
 * A spin-box control holding an integer kept between a minimum and a maximum, shown in a text box.
 * The user can type into it or step the value with the arrow keys and the up/down buttons. Typing
 * only sets an editing flag; the text is parsed and committed when focus leaves, on Return, or
 * before each step, and out-of-range or unparsable text is replaced by the last good value. While
 * initialization is in progress the range checks are skipped, so Value, Minimum and Maximum can be
 * set in any order.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VmApp
{
    /// <summary>
    /// Interaction logic for NumericUpDown.xaml
    /// </summary>
    public partial class NumericUpDown : UserControl
    {
        int _value;
		int _minimum;
		int _maximum;

		bool _editing;
		/// <summary>
		/// True between BeginInit and EndInit; during that window the setters accept any value, so
		/// e.g. Value=150 can arrive before Maximum=200 without being dropped.
		/// </summary>
		bool _initializing;

		public override void BeginInit()
		{
			_initializing = true;
			base.BeginInit();
		}

		public override void EndInit()
		{
			base.EndInit();
			_initializing = false;
		}

        public NumericUpDown()
        {
			_value = 0;
			_minimum = 0;
			_maximum = 100;
            InitializeComponent();
        }

        public int Value
        {
            get { return _value; }
			set
			{
				if (!_initializing)
				{
					if (value < _minimum || value > _maximum)
					{
						// An out-of-range value is ignored without error; with range 0–100,
						// setting 150 leaves Value unchanged.
						return;
					}
				}

				if (txtBox != null)
				{
					txtBox.Text = value.ToString();
				}
				// Writing Text raises TextChanged, which sets _editing; clearing it afterwards
				// marks the shown text as matching _value.
				_editing = false;
				_value = value;
			}
        }

		public int Minimum
		{
			get { return _minimum; }
			set
			{
				if (!_initializing)
				{
					if (value > _maximum)
					{
						return;
					}
				}
				_minimum = value;
				// Pulls Value into the new range, e.g. raising Minimum to 10 while Value is 5
				// makes Value 10.
				Value = Math.Max(_minimum, Value);
			}
		}

		public int Maximum
		{
			get { return _maximum; }
			set
			{
				if (!_initializing)
				{
					if (value < _minimum)
					{
						return;
					}
				}
				_maximum = value;
				Value = Math.Min(_maximum, Value);
			}
		}

		private void txtBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			TryValidateCurrentText();
		}

		private void txtBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.Key)
			{
				case Key.Up:
					Increment();
					e.Handled = true;
					break;
				case Key.Down:
					Decrement();
					e.Handled = true;
					break;
				case Key.Return:
					TryValidateCurrentText();
					e.Handled = true;
					break;
			}

		}
		private void btnUp_Click(object sender, RoutedEventArgs e)
		{
			Increment();
		}

		private void btnDown_Click(object sender, RoutedEventArgs e)
		{
			Decrement();
		}

		void Increment()
		{
			// Commit any typed text first, so the step starts from what the user typed rather than
			// the older value.
			TryValidateCurrentText();
			Value = Math.Min(_maximum, Value + 1);
			txtBox.SelectAll();
		}

		void Decrement()
		{
			TryValidateCurrentText();
			Value = Math.Max(_minimum, Value - 1);
			txtBox.SelectAll();
		}

			/// <summary>
		/// Trys to validate the current text.
		/// </summary>
		/// <returns>True if the current text is valid, otherwise returns false after reseting the Text</returns>
		bool TryValidateCurrentText()
		{
			if (!_editing)
			{
				return true;
			}
			int integer;
			// Text is rejected when it does not parse or falls outside the range; a failed parse
			// leaves integer at 0, but the || short-circuits before it is compared.
			if (!int.TryParse(txtBox.Text.Trim(), out integer) || integer < _minimum || integer > _maximum)
			{
				txtBox.Text = Value.ToString();
				_editing = false;
				return false;
			}
			else
			{
				Value = integer;
				_editing = false;
				return true;
			}
		}
		private void txtBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			_editing = true;
		}

		private void txtBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			txtBox.SelectAll();
		}
	}
}
