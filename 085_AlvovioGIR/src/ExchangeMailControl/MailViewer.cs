/*
 * Builds a control that stacks a message list over a preview pane and keeps the preview in step
 * with the list's selection. The constructor creates and docks both parts and subscribes to the
 * grid's SelectionChanged event. The handler then shows the selected message or clears the
 * preview. HideReadingPane collapses the lower panel, and ClearMessageList empties the list and
 * the preview together.
 */
using System;
using System.Windows.Forms;
using Alvovio.GIR.UIControl;

namespace Alvovio.GIR.ExchangeMailControl
{
    /// <summary>
    /// The messages of the selected folder above, and the reading pane with the selected message
    /// below.
    /// </summary>
    public class MailViewer : UserControl
    {
        public SplitContainer splitContainer;
        public MessageList messageList;
        public MessagePreview messagePreview;

        public MailViewer()
        {
            splitContainer = new SplitContainer();
            messageList = new MessageList();
            messagePreview = new MessagePreview();
            splitContainer.Dock = DockStyle.Fill;
            // Horizontal orientation puts Panel1 above Panel2, so the list sits on top and the
            // preview below it.
            splitContainer.Orientation = Orientation.Horizontal;
            messageList.Dock = DockStyle.Fill;
            messagePreview.Dock = DockStyle.Fill;
            splitContainer.Panel1.Controls.Add(messageList);
            splitContainer.Panel2.Controls.Add(messagePreview);
            Controls.Add(splitContainer);
            messageList.dataGridView.SelectionChanged += OnMessageSelectionChanged;
        }

        public bool HideReadingPane
        {
            get { return splitContainer.Panel2Collapsed; }
            set { splitContainer.Panel2Collapsed = value; }
        }

        public void ClearMessageList()
        {
            messageList.ClearMessageList();
            messagePreview.ClearMessagePreview();
        }

        /// <summary>
        /// One selected message is shown in the reading pane; none or several clear it.
        /// </summary>
        private void OnMessageSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Several selected rows or none give null, and so does a row whose bound item is
                // not an EmailMessageItem.
                EmailMessageItem item = messageList.dataGridView.SelectedRows.Count == 1
                    ? messageList.dataGridView.SelectedRows[0].DataBoundItem as EmailMessageItem : null;
                // While the pane is hidden, the message is not fetched at all and the preview is
                // cleared instead.
                if (item != null && !HideReadingPane) messagePreview.DisplayMessage(item.GetMessage());
                else messagePreview.ClearMessagePreview();
            }
            catch (Exception ex)
            {
                // Any exception from reading or displaying the message is shown to the user
                // instead of leaving the event handler.
                ErrBox.Show(ex);
            }
        }
    }
}
