/*
 * Page navigation bar driven by a record count (Total) and a page size (CountPage), from which
 * TotalPage is derived. CurrentPage is kept between 0 and TotalPage, with 0 meaning there are no
 * records. Changes to Total or CountPage and each navigation rebuild the 'page / pages' text and
 * show or hide the first, previous, next and last images and the go-to box. The images and the Go
 * button move CurrentPage and raise PageChanged. A last-page request is sent with page 0, and the
 * bar moves to TotalPage only after listeners return, so they can update Total first.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ObmeLix.UIControl
{
    /// <summary>
    /// PaginationBar.xaml 的交互逻辑
    /// </summary>
    public partial class PaginationBar : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Page 0 marks the empty state and is also the Page value sent with a last-page request.
        /// </summary>
        private const int NoRecordPage = 0;

        /// <summary>
        /// Default page size is 100 records.
        /// </summary>
        public static readonly DependencyProperty CountPageProperty = DependencyProperty.Register(
            "CountPage", typeof(int), typeof(PaginationBar), new PropertyMetadata(100, OnCountPageChanged));

        /// <summary>
        /// A binding sets the page size without the CLR setter, so the page is clamped and the bar
        /// redrawn here.
        /// </summary>
        private static void OnCountPageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PaginationBar bar = (PaginationBar)d;
            // Example: Total 250 on page 5 of 5 at 50 per page; raising the size to 100 gives 3
            // pages, so the page drops to 3.
            if (bar.CurrentPage > bar.TotalPage)
            {
                bar.CurrentPage = bar.TotalPage;
            }
            bar.UpdatePageDescription();
            bar.ResetPageImage();
        }

        public static readonly DependencyProperty PageDescriptionProperty = DependencyProperty.Register(
            "PageDescription", typeof(string), typeof(PaginationBar), new PropertyMetadata("0 / 0"));
        #region Property
        private int _currentPage;
        private int _total = 0;

        public PaginationBar()
        {
            this.InitializeComponent();
            // Kept so TextChanged can put back the normal border after showing red.
            savedTextBoxBorder = this.textBox_GoPage.BorderBrush;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void UpdatePageDescription()
        {
            // Either test gives the default '0 / 0'; otherwise page 2 of 3 reads '2 / 3'.
            if (this.CurrentPage == NoRecordPage || this.Total == 0)
            {
                this.PageDescription = (string)PageDescriptionProperty.DefaultMetadata.DefaultValue;
                return;
            }
            this.PageDescription = string.Format("{0} / {1}", this.CurrentPage, this.TotalPage);
        }

        public int CountPage
        {
            get
            {
                return (int)base.GetValue(CountPageProperty);
            }
            set
            {
                // TotalPage divides by this value, so a page must hold at least one record.
                if (value < 1)
                {
                    throw new ArgumentException();
                }
                base.SetValue(CountPageProperty, value);
                this.OnPropertyChanged("CountPage");
            }
        }

        public int CurrentPage
        {
            get
            {
                return this._currentPage;
            }

            private set
            {
                if (value < NoRecordPage)
                {
                    throw new ArgumentException();
                }
                _currentPage = value;
                // Writing the number into the go-to box also raises its TextChanged check.
                this.textBox_GoPage.Text = this.CurrentPage.ToString();
            }
        }

        public int Total
        {
            get
            {
                return this._total;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException();
                }

                // An unchanged value skips the redraw. The page is fixed before the redraw: going
                // from 0 to 30 records moves page 0 to 1, and going from 250 to 120 records at 100
                // per page moves page 3 to 2.
                if (value != _total)
                {
                    _total = value;
                    if (this.Total == NoRecordPage)
                    {
                        this.CurrentPage = NoRecordPage;
                    }
                    else if (this.CurrentPage == NoRecordPage)
                    {
                        this.CurrentPage = 1;
                    }
                    else if (this.CurrentPage > this.TotalPage)
                    {
                        this.CurrentPage = this.TotalPage;
                    }

                    this.UpdatePageDescription();
                    this.ResetPageImage();
                }
            }
        }

        private void GoPage(int total, int page)
        {
            // Total and page must be both zero or both positive: (0, 0) and (5, 2) pass, and (5,
            // 0) throws. The page is set before Total, so the Total setter can adjust it when the
            // count changes.
            if ((total <= 0 || page <= 0) && (total != 0 || page != 0))
            {
                throw new ArgumentException();
            }
            this.CurrentPage = page;
            this.Total = total;
        }

        /// <summary>
        /// go to the frisrt page .
        /// </summary>
        public void PerformGoFirstPage()
        {
            // Runs the first-page image handler, which ignores its arguments, so it sets page 1
            // and raises PageChanged.
            this.image_FirstPage_MouseLeftButtonDown(null, null);
        }

        public string PageDescription
        {
            get
            {
                return (string)base.GetValue(PageDescriptionProperty);
            }
            private set
            {
                base.SetValue(PageDescriptionProperty, value);
                this.OnPropertyChanged("PageDescription");
            }
        }

        private int TotalPage
        {
            get
            {
                // Rounds up: 250 records at 100 per page give 2, plus 1 for the remainder, so 3; 0
                // records give 0.
                int totalPage = Total / CountPage;
                if (Total != NoRecordPage && Total % CountPage != 0)
                {
                    totalPage++;
                }
                return totalPage;
            }
        }
        #endregion Property

        #region Event
        public event EventHandler<PaginationEventArgs> PageChanged = null;
        #endregion Event

        #region Private Method

        private void ResetPageImage()
        {
            // With one page the arrows are collapsed so they take no space, while Hidden keeps
            // their space. With no records TotalPage is 0, so the first branch is skipped and page
            // 0 hides both pairs.
            if (this.TotalPage == 1)
            {
                this.image_FirstPage.Visibility = Visibility.Collapsed;
                this.image_PreviousPage.Visibility = Visibility.Collapsed;
            }
            else if (this.CurrentPage > 1)
            {
                this.image_FirstPage.Visibility = Visibility.Visible;
                this.image_PreviousPage.Visibility = Visibility.Visible;
            }
            else
            {
                this.image_FirstPage.Visibility = Visibility.Hidden;
                this.image_PreviousPage.Visibility = Visibility.Hidden;
            }

            if (this.TotalPage == 1)
            {
                this.image_NextPage.Visibility = Visibility.Collapsed;
                this.image_LastPage.Visibility = Visibility.Collapsed;
            }
            else if (this.CurrentPage >= this.TotalPage)
            {
                this.image_NextPage.Visibility = Visibility.Hidden;
                this.image_LastPage.Visibility = Visibility.Hidden;
            }
            else
            {
                this.image_NextPage.Visibility = Visibility.Visible;
                this.image_LastPage.Visibility = Visibility.Visible;
            }

            // The go-to box appears only when there is more than one page.
            if (this.TotalPage > 1)
            {
                this.stackPanel_GoPage.Visibility = Visibility.Visible;
            }
            else
            {
                this.stackPanel_GoPage.Visibility = Visibility.Collapsed;
            }
        }

        private void image_FirstPage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.CurrentPage = 1;
            this.OnPageChanged(false);
        }

        private void image_PreviousPage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.CurrentPage--;
            this.OnPageChanged(false);
        }

        private void image_NextPage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.CurrentPage++;
            this.OnPageChanged(false);
        }

        private void image_LastPage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // CurrentPage is not changed here; OnPageChanged sends page 0 with the last-page flag
            // and then moves to TotalPage.
            this.OnPageChanged(true);
        }

        private void OnPageChanged(bool isLastPage)
        {
            // Listeners run before the page is clamped and redrawn, so a listener that changes
            // Total is reflected in the final page and text.
            if (null != this.PageChanged)
            {
                PaginationEventArgs args;
                if (isLastPage)
                {
                    args = new PaginationEventArgs(NoRecordPage, true);
                }
                else
                {
                    args = new PaginationEventArgs(this.CurrentPage, false);
                }
                this.PageChanged(this, args);
            }
            if (isLastPage)
            {
                this.CurrentPage = this.TotalPage;
            }

            // Clamps again in case a listener lowered Total below the current page.
            if (this.CurrentPage > this.TotalPage)
            {
                this.CurrentPage = this.TotalPage;
            }

            this.UpdatePageDescription();
            this.ResetPageImage();
        }
        #endregion Private Method

        #region Private Event
        private void button_Go_Click(object sender, RoutedEventArgs e)
        {
            int page = 0;
            if (int.TryParse(this.textBox_GoPage.Text.Trim(), out page))
            {
                // Only pages 1 to TotalPage are accepted; anything else selects the text so the
                // next keystrokes replace it.
                if (page >= 1 && page <= this.TotalPage)
                {
                    this.CurrentPage = page;
                    this.OnPageChanged(false);
                }
                else
                {
                    this.textBox_GoPage.SelectAll();
                }
            }
            else
            {
                this.textBox_GoPage.SelectAll();
            }
        }

        private void textBox_GoPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter in the box acts like pressing Go.
                this.button_Go_Click(null, null);
            }
        }

        private Brush savedTextBoxBorder;
        private void textBox_GoPage_GotFocus(object sender, RoutedEventArgs e)
        {
            textBox_GoPage.SelectAll();
        }

        private void textBox_GoPage_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Blank text keeps the normal border, while a number outside 1 to TotalPage or
            // non-numeric text turns it red, such as '7' with 3 pages.
            if (string.IsNullOrEmpty(textBox_GoPage.Text.Trim()))
            {
                textBox_GoPage.BorderBrush = savedTextBoxBorder;
                return;
            }
            int inputPageNum = 0;
            if (int.TryParse(textBox_GoPage.Text.Trim(), out inputPageNum))
            {
                if (inputPageNum >= 1 && inputPageNum <= this.TotalPage)
                    textBox_GoPage.BorderBrush = savedTextBoxBorder;
                else
                    textBox_GoPage.BorderBrush = Brushes.Red;
            }
            else
            {
                textBox_GoPage.BorderBrush = Brushes.Red;
            }
        }

        #endregion Private Event
    }
}
