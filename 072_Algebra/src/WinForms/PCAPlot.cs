/*
 * Shows a PCA result as a scatter plot of every component's scores on two dimensions chosen by the
 * user, beside a bar chart of eigenvalues per dimension. Components are grouped by their Group
 * into symbol-only curves, styled so that group names sharing a prefix keep one colour. The
 * constructor stores settings and data, fills both dimension combo boxes, styles both panes and
 * draws them; after that, each combo change redraws the scatter plot. Each live plot stays in a
 * static list from construction until its Disposed event, and PublishHoverOverData and
 * HaveAnyOpenPlots read that list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Algebra.PCA;
using ZedGraph;

namespace Algebra.WinForms
{
    public class PCAPlot : Form
    {
        /// <summary>
        /// Holds a zero-based dimension index but displays it one-based, so index 0 reads "Score
        /// 1".
        /// </summary>
        private class DimensionItem
        {
            private int dimension;
            public DimensionItem(int dimension)
            {
                this.dimension = dimension;
            }

            public int Dimension
            {
                get { return dimension; }
            }

            public override string ToString()
            {
                return String.Format("Score {0}", Dimension + 1);
            }
        }

        /// <summary>
        /// Steps through 14 colours and 4 symbols. When one sequence wraps to its start, the other
        /// advances, so successive pairs keep differing. A new instance starts on Blue and Square,
        /// but the first step moves to SeaGreen before anything is drawn.
        /// </summary>
        public class ColorAndSymbolList
        {
            private static readonly SymbolType[] symbols = { SymbolType.Square, SymbolType.Triangle, SymbolType.Circle, SymbolType.Diamond };
            private static readonly Color[] colors = { Color.Blue, Color.SeaGreen, Color.Red, Color.Black, 
													   Color.Magenta,
													   Color.Purple, Color.DeepPink, Color.Cyan, Color.YellowGreen,
													   Color.PaleVioletRed, Color.Green, Color.DodgerBlue, 
													   Color.Firebrick, Color.Yellow };

            private int symbolIdx = 0;
            private int colorIdx = 0;

            public void CycleByColor()
            {
                // Example: at colorIdx 13 (Yellow) the next step wraps to 0, and the symbol
                // advances from Square to Triangle.
                colorIdx = (colorIdx + 1) % colors.Length;
                if (colorIdx == 0)
                {
                    CycleBySymbol();
                }
            }
            public void CycleBySymbol()
            {
                symbolIdx = (symbolIdx + 1) % symbols.Length;
                // The mutual call stops after one round: when the symbols wrap, the colour
                // advances, and if that colour wraps too the symbol moves to index 1, not 0.
                if (symbolIdx == 0)
                {
                    CycleByColor();
                }
            }

            public Color Color
            {
                get { return colors[colorIdx]; }
            }

            public SymbolType Symbol
            {
                get { return symbols[symbolIdx]; }
            }
        }

        private ZedGraphControl zgPCA;
        private ComboBox cbX;
        private System.Windows.Forms.Label label1;
        private ComboBox cbY;
        private System.Windows.Forms.Label label2;
        private ZedGraphControl zgEigenValue;
        private Button button1;
        private Button button2;
        private Panel panel1;
        /// <summary>
        /// Kept from the constructor. Save writes these values, and hover matching compares against
        /// them.
        /// </summary>
        private PCACollectionControlSettings settings;
        private PCADataCollection data;
        private SaveFileDialog saveFileDialog;


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PCAPlot));
            this.zgPCA = new ZedGraph.ZedGraphControl();
            this.cbX = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbY = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.zgEigenValue = new ZedGraph.ZedGraphControl();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // zgPCA
            // 
            this.zgPCA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zgPCA.IsShowPointValues = true;
            this.zgPCA.Location = new System.Drawing.Point(0, 0);
            this.zgPCA.Name = "zgPCA";
            this.zgPCA.ScrollGrace = 0;
            this.zgPCA.ScrollMaxX = 0;
            this.zgPCA.ScrollMaxY = 0;
            this.zgPCA.ScrollMaxY2 = 0;
            this.zgPCA.ScrollMinX = 0;
            this.zgPCA.ScrollMinY = 0;
            this.zgPCA.ScrollMinY2 = 0;
            this.zgPCA.Size = new System.Drawing.Size(357, 466);
            this.zgPCA.TabIndex = 0;
            this.zgPCA.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.MyPointValueHandler);
            // 
            // cbX
            // 
            this.cbX.FormattingEnabled = true;
            this.cbX.Location = new System.Drawing.Point(16, 334);
            this.cbX.Name = "cbX";
            this.cbX.Size = new System.Drawing.Size(121, 21);
            this.cbX.TabIndex = 11;
            this.cbX.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 318);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "X-Component";
            // 
            // cbY
            // 
            this.cbY.FormattingEnabled = true;
            this.cbY.Location = new System.Drawing.Point(16, 399);
            this.cbY.Name = "cbY";
            this.cbY.Size = new System.Drawing.Size(121, 21);
            this.cbY.TabIndex = 13;
            this.cbY.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 380);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Y-Component";
            // 
            // zgEigenValue
            // 
            this.zgEigenValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.zgEigenValue.Location = new System.Drawing.Point(0, 0);
            this.zgEigenValue.Name = "zgEigenValue";
            this.zgEigenValue.ScrollGrace = 0;
            this.zgEigenValue.ScrollMaxX = 0;
            this.zgEigenValue.ScrollMaxY = 0;
            this.zgEigenValue.ScrollMaxY2 = 0;
            this.zgEigenValue.ScrollMinX = 0;
            this.zgEigenValue.ScrollMinY = 0;
            this.zgEigenValue.ScrollMinY2 = 0;
            this.zgEigenValue.Size = new System.Drawing.Size(400, 310);
            this.zgEigenValue.TabIndex = 15;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(303, 423);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 16;
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(212, 423);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 17;
            this.button2.Text = "Exit";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.zgEigenValue);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.cbX);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cbY);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(357, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 466);
            this.panel1.TabIndex = 18;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "pca";
            this.saveFileDialog.Filter = "PCA (*.pca)|*.pca|All files (*.*)|*.*";
            this.saveFileDialog.Title = "Save PCA data to...";
            // 
            // PCAPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 466);
            this.Controls.Add(this.zgPCA);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PCAPlot";
            this.Text = "PCAPlot";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Tooltip text for a hovered point is the Tag, which RedrawPCAGraph sets to the
        /// component's Label.
        /// </summary>
        private string MyPointValueHandler(ZedGraphControl control, GraphPane pane, CurveItem curve, int iPt)
        {
            PointPair pp = curve[iPt];
            return pp.Tag.ToString();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Registry of live plots: the constructor adds each plot, and its Disposed handler removes
        /// it.
        /// </summary>
        private static List<PCAPlot> openPlots = new List<PCAPlot>();

    	public PCAPlot(PCACollectionControlSettings settings, PCADataCollection data)
        {
            this.settings = settings;
            this.data = data;

	        //
	        // Required for Windows Form Designer support
	        //
	        InitializeComponent();
	        
            // Setting SelectedIndex below fires the change handlers during construction. That is
            // why data must already be assigned, and why RedrawPCAGraph returns early while cbY
            // has no selection yet.
            cbX.Items.Clear();
            cbY.Items.Clear();
            for (int i = 0; i < Data.Result.Dimensions.Length; i++)
            {
                DimensionItem item = new DimensionItem(i);
                
                // The same DimensionItem object goes into both lists, and both start on Score 1.
                cbX.Items.Add(item);
                cbY.Items.Add(item);
                if (i == 0)
                {
                    cbX.SelectedIndex = 0;
                    cbY.SelectedIndex = 0;
                }
            }

            zgPCA.GraphPane.XAxis.MajorGrid.IsVisible = true;
            zgPCA.GraphPane.YAxis.MajorGrid.IsVisible = true;
            zgPCA.GraphPane.Title.IsVisible = false;
            zgPCA.GraphPane.XAxis.Title.IsVisible = false;
            zgPCA.GraphPane.YAxis.Title.IsVisible = false;
            zgPCA.GraphPane.Legend.IsVisible = true;
            zgPCA.GraphPane.Legend.Position = LegendPos.TopCenter;
            zgPCA.GraphPane.Chart.Fill = new Fill(Color.White);

            zgEigenValue.GraphPane.XAxis.MajorGrid.IsVisible = false;
            zgEigenValue.GraphPane.YAxis.MajorGrid.IsVisible = false;
            zgEigenValue.GraphPane.Title.IsVisible = false;
            zgEigenValue.GraphPane.XAxis.Title.IsVisible = false;
            zgEigenValue.GraphPane.YAxis.Title.IsVisible = false;
            zgEigenValue.GraphPane.Legend.IsVisible = false;
            zgEigenValue.GraphPane.Chart.Fill = new Fill(Color.White);

            // Redrawn here because the handler calls ran before the panes were styled.
            RedrawPCAGraph();
            DrawEigenValueGraph();

            openPlots.Add(this);
            this.Disposed += new EventHandler(PCAPlot_Disposed);
        }

        private void PCAPlot_Disposed(object sender, EventArgs e)
        {
            openPlots.Remove(this);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            RedrawPCAGraph();
            this.Refresh();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            RedrawPCAGraph();
            this.Refresh();
        }

        public PCACollectionControlSettings Settings
        {
            get { return settings; }
        }

        public PCADataCollection Data
        {
            get { return data; }
        }

        /// <summary>
        /// Groups components by Group and sorts the group names case-insensitively. Each group gets
        /// one curve, whose style depends on the text before the first underscore. Example: "A_1",
        /// "A_2", "B" become SeaGreen Square, SeaGreen Triangle, then Red Square, since "B" has no
        /// underscore and resets the prefix.
        /// </summary>
        private void RedrawPCAGraph()
        {

            DimensionItem itemX = cbX.SelectedItem as DimensionItem;
            DimensionItem itemY = cbY.SelectedItem as DimensionItem;


            // Cleared first, so stale curves disappear even when the method returns early.
            zgPCA.GraphPane.CurveList.Clear();
            if (itemX==null || itemY==null)
            {
                zgPCA.Refresh();
                return;
            }

            // Within a group, components keep their order from Data.Result.Components.
            Dictionary<string, List<PCAComponent>> groups = new Dictionary<string, List<PCAComponent>>();
            foreach (PCAComponent component in Data.Result.Components)
            {
                List<PCAComponent> list;
                if (!groups.TryGetValue(component.Group , out list))
                {
                    list = new List<PCAComponent>();
                    groups.Add(component.Group , list);
                }
                list.Add(component);
            }

            List<string> sortedNames = new List<string>(groups.Keys);
            sortedNames.Sort(StringComparer.CurrentCultureIgnoreCase);

            string lastPrefix = null;
            ColorAndSymbolList styles = new ColorAndSymbolList();
            Dictionary<string , LineItem> curves = new Dictionary<string,LineItem>();

            foreach (string name in sortedNames)
            {
                int idx = name.IndexOf('_');
                if (idx >= 0)
                {
                    string prefix = name.Substring(0, idx);
                    if (!Object.Equals(lastPrefix, prefix))
                    {
                        lastPrefix = prefix;
                        styles.CycleByColor();
                    }
                    else
                        styles.CycleBySymbol();
                }
                else
                {
                    lastPrefix = null;
                    styles.CycleByColor();
                }

                foreach (PCAComponent component in groups[name])
                {
                    // X and Y may name the same dimension, which puts every point on the diagonal.
                    double x = component.Values[itemX.Dimension];
                    double y = component.Values[itemY.Dimension];


                    string group = component.Group;

                    LineItem curve;
                    // Because group names come one at a time, each group's curve is created at its
                    // first component, using the style chosen for that name.
                    if ( ! curves.TryGetValue ( group , out curve ) )
                    {
                        // The curve shows only solid, borderless size-12 markers with no
                        // connecting line, so it acts as a scatter series.
                        curve = zgPCA.GraphPane.AddCurve(component.Group, new PointPairList(), styles.Color, styles.Symbol);
                        curve.Symbol.Size = 12;
                        curve.Symbol.Fill = new Fill(curve.Color);
                        curve.Symbol.Border.IsVisible = false;
                        curve.Symbol.Fill.Type = FillType.Solid;
                        curve.Line.IsVisible = false;
                        curves.Add(group , curve);
                    }

                    PointPair pp = new PointPair(x, y, component.Label);
                    curve.AddPoint(pp);
                }
            }
            // Rescales the axes to fit the new points.
            zgPCA.AxisChange();
        }

        /// <summary>
        /// Draws one bar per dimension at x = 1..n, with its eigenvalue as the height; for example,
        /// 3 dimensions give bars at 1, 2 and 3. The pane is not cleared, so each call adds another
        /// bar series.
        /// </summary>
        private void DrawEigenValueGraph()
        {
            double[] x = new double[Data.Result.Dimensions.Length];
            double[] y = new double[Data.Result.Dimensions.Length];
            for (int i = 0; i < Data.Result.Dimensions.Length; i++)
            {
                x[i] = (double)(i+1);
                y[i] = (double)(Data.Result.Dimensions[i].EigenValue);
            }

            BarItem myBar;
            myBar = zgEigenValue.GraphPane.AddBar( "EigenValues", x, y, Color.Blue);
            myBar.Bar.Fill = new Fill(Color.Blue);
            zgEigenValue.GraphPane.BarSettings.Base = BarBase.X;
            zgEigenValue.AxisChange();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Nothing is written unless the user confirms a file name.
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    PCAStorage storage = new PCAStorage(settings, data);
                    storage.Save(saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    // A failed save shows only the exception's message, and the plot stays open.
                    MessageBox.Show(this, ex.Message, "Unable to save PCA data", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        
        public void ReceiveHoverOverData(PCACollectionControlSettings settings, PCAData data)
        {
            if (data != null && Object.Equals(settings, Settings) && data.AreValueTypesEqual(Data[0]))
            {
            }
        }


        /// <summary>
        /// Forwards the data to every plot currently in openPlots.
        /// </summary>
        public static void PublishHoverOverData(PCACollectionControlSettings settings, PCAData data)
        {
            foreach (PCAPlot plot in openPlots)
            {
                plot.ReceiveHoverOverData(settings, data);
            }
        }
        /// <summary>
        /// True while at least one plot has been constructed and not yet disposed.
        /// </summary>
        public static bool HaveAnyOpenPlots { get { return openPlots.Count > 0; } }

        private void button2_Click(object sender, EventArgs e)
        {
            // Disposing raises Disposed, which removes this plot from openPlots.
            Dispose();
            Close();
        }
    }
}
