/*
 * Draws a scrollable table of objects into an off-screen bitmap and copies that bitmap to the
 * screen on paint, with an optional fixed header row and header column. Cell contents live in a
 * two-dimensional array indexed [column, row]. Parallel lists hold each column width and row
 * height, plus the running offset of each from the grid origin. setdata keeps those lists the same
 * length as the array and then calls arrangeView, which sizes columns, lays out both scroll bars
 * and repaints. Selection moves by mouse and keys, scrolling to keep the chosen cell in view, and
 * PrintPage spreads the grid over pages, repeating the fixed headers on each.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Linq;
using dateAstronomy;
using System.Drawing.Printing;

namespace dateAstronomy.Jalterel
{
    /// <summary>
    /// The base class paints only cell backgrounds and grid lines; subclasses draw contents by
    /// overriding drawObectInCell and report content widths through mesureWidthItem.
    /// </summary>
    public class simpleGrid: Control
    {
        #region Props
        #region Apparence
        /// <summary>
        /// Brush for ordinary cells; it hides the inherited BackColor, which the constructor reads
        /// only to seed this brush, and drawCell never disposes it.
        /// </summary>
        [CategoryAttribute("Apparence")]
        public SolidBrush BackColor { get; set; }
        [CategoryAttribute("Apparence")]
        public SolidBrush ForeColor { get; set; }
        /// <summary>
        /// Used for row 0 when HeaderRowFix is on and for column 0 when HeaderColumnFix is on;
        /// drawCell never disposes it.
        /// </summary>
        [CategoryAttribute("Apparence")]
        public SolidBrush HeaderColor { get; set; }
        
        /// <summary>
        /// One entry per column or row of Items, with index 0 being the header; setdata keeps the
        /// counts equal to the array dimensions.
        /// </summary>
        [CategoryAttribute("Apparence")]
        protected List<float> HeightRows, WidthColumns;
        [CategoryAttribute("Apparence")]
        public Pen penGrid { get; set; }
        /// <summary>
        /// Left edge of each column measured from the grid origin, i.e. the running sum of earlier
        /// widths: widths 150, 100, 80 give 0, 150, 250.
        /// </summary>
        protected List<float> LeftColumnsFromStart { get; set; }
        protected List<float> TopRowsFromStart { get; set; }
        private bool pHeaderRowFix;
        [CategoryAttribute("Apparence")]
        public float DefaultHeightRow { get; set; }
        [CategoryAttribute("Apparence")]
        public float DefaultWidthColumn { get; set; }
        /// <summary>
        /// When on, row 0 stays at the top whatever the vertical scroll, cannot be selected and is
        /// painted with HeaderColor.
        /// </summary>
        [CategoryAttribute("Comportement"), DefaultValue(true)]
        public bool HeaderRowFix
        {
            get
            {
                return pHeaderRowFix;
            }
            set
            {
                if (value == pHeaderRowFix) return;
                // Row 0 becomes unselectable, so a selection sitting there is cleared.
                if (value && selected.Y == 0) selected = Point.Empty;
                pHeaderRowFix = value;
                refresh();
            }
        }
        private bool pHeaderColumnFix;
        [CategoryAttribute("Comportement")]
        public bool HeaderColumnFix
        {
            get
            {
                return pHeaderColumnFix;
            }
            set
            {
                if (value == pHeaderColumnFix) return;
                // Column 0 becomes unselectable, so a selection sitting there is cleared.
                if (value && selected.X == 0) selected = Point.Empty;
                pHeaderColumnFix = value;
                refresh();
            }
        }
        [CategoryAttribute("Comportement")]
        public bool notAllowMiddleCell { get; set; }
        [CategoryAttribute("Apparence")]
        public float HeaderColumnWidth
        {
            get
            {
                return WidthColumns[0];
            }
            set
            {
                WidthColumns[0] = value;
            }
        }
        /// <summary>
        /// Height of row 0; its setter rebuilds the row offsets so every later row moves with it.
        /// </summary>
        [CategoryAttribute("Apparence")]
        public float HeaderRowHeight
        {
            get
            {
                return HeightRows[0];
            }
            set
            {
                HeightRows[0] = value;
                initialiseDisFromStart(true);
            }
        }
        /// <summary>
        /// Pixels covered by the frozen column, or zero when it scrolls; selection scrolling and
        /// printing keep cells out from under this band.
        /// </summary>
        private int fixColumnWidth { get { return HeaderColumnFix ? (int)WidthColumns[0] : 0; } }
        private int fixRowHeight { get { return HeaderRowFix ? (int)HeightRows[0] : 0; } }
        /// <summary>
        /// When on, arrangeView and setCell set each column's width from its widest item instead of
        /// keeping stored widths.
        /// </summary>
        [CategoryAttribute("Apparence"), DefaultValue(true)]
        public bool AutoSizeColumns{ get; set; }
        #endregion
        
        /// <summary>
        /// Mirrors the horizontal bar and docks the vertical bar on the left in right-to-left mode.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            HSB.RightToLeft = RightToLeft;
            VSB.Dock = HSB.RightToLeft == System.Windows.Forms.RightToLeft.Yes ? DockStyle.Left : DockStyle.Right;
            refresh();
        }
        protected bool right { get { return RightToLeft == System.Windows.Forms.RightToLeft.Yes; } }
        /// <summary>
        /// Only OnMouseDown checks this; keys still move a selection that is already set.
        /// </summary>
        protected virtual bool CanSelectCell { get { return true; } }
        /// <summary>
        /// Starts as a one-cell grid with no selection and a 1x1 bitmap that the first resize
        /// replaces. Point.Empty equals (0,0), so "no selection" and cell 0,0 share a value; with
        /// either header fixed, 0,0 is never selectable anyway.
        /// </summary>
        public simpleGrid()
        {
            selected = Point.Empty;
            Items = new object[1, 1];
            daf = new Bitmap(1, 1);
            canvas = Graphics.FromImage(daf);
            penGrid = Pens.Black;
            DefaultHeightRow = 30;
            DefaultWidthColumn = 150;
            WidthColumns = new List<float>() { DefaultWidthColumn };
            HeightRows = new List<float>() { DefaultHeightRow };
            LeftColumnsFromStart = new List<float>() { 0 };
            TopRowsFromStart = new List<float>() { 0 };
            Font = new Font("Arial",10);
            // Both brushes start as the same instance, so changing the colour of one changes the
            // other until a new brush is assigned.
            HeaderColor = BackColor = new SolidBrush(base.BackColor);
            ForeColor = new SolidBrush(base.ForeColor);
            pHeaderRowFix = AutoSizeColumns = true;
            // Creates the scroll bars and the off-screen text box; leftStart, topStart,
            // clientWidth and clientHeight all read these controls.
            InitializeComponent();
        }
        #region Items
        /// <summary>
        /// First index is the column, second the row.
        /// </summary>
        protected object[,] Items { get; set; }

        /// <summary>
        /// Returns the cells of column index from top to bottom, one entry per row.
        /// </summary>
        public object[] columns(int index)
        {
            object[] o = new object[Items.GetLength(1)];
            for (int i = 0; i < o.Length; i++) o[i] = Items[index, i];
            return o;
        }


        /// <summary>
        /// While true, arrangeView, refresh, arrangeWidthColumn and scroll-bar layout return at
        /// once; activeRefresh clears it and lays everything out again.
        /// </summary>
        [Browsable(false)]
        public bool dontRefresh { get; set; }
        public int columnsCount
        {
            get
            {
                return Items.GetLength(0);
            }
        }
        public int rowsCount
        {
            get
            {
                return Items.GetLength(1);
            }
        }

        private void CopyArray(object[, ] dest,bool Sgadol)
        {
            // Sgadol true means dest is the smaller array, so its bounds limit the copy; false
            // copies the whole current array into a larger dest. Shrinking 5x4 to 3x4 passes true
            // and copies 3x4 cells.
            int minX = Sgadol ? dest.GetLength(0) : Items.GetLength(0),
                minY = Sgadol ? dest.GetLength(1) : Items.GetLength(1);
            for (int x = 0; x < minX; x++)
            {
                for (int y = 0; y < minY; y++) dest[x, y]=Items[x, y];
            }
            setdata(dest);
        }
        /// <summary>
        /// suppresion d'une ligne ou d'une colonne
        /// </summary>
        public void delete(int index,bool row)
        {
            // New array one smaller along the chosen axis.
            object[,] f=row?new object[columnsCount,rowsCount-1]:new object[columnsCount-1,rowsCount];
            object o;
            for (int x = 0; x < f.GetLength(0); x++)
            {
                for (int y = 0; y < f.GetLength(1); y++)
                {
                    // Cells before index keep their place, and the rest come from one step further
                    // on: deleting column 1 of 4 fills new columns 0, 1, 2 from old 0, 2, 3.
                    if (!row) o = Items[x + (x < index ? 0 : 1), y];
                    else o = Items[x, y + (y < index ? 0 : 1)];
                    f[x, y] = o;
                }
            }
            if (row)
            {
                // Sizes are removed and offsets rebuilt before setdata, so the list counts already
                // match and setdata adds or removes none.
                HeightRows.RemoveAt(index);
                initialiseDisFromStart(true);
            }
            else
            {
                WidthColumns.RemoveAt(index);
                // With AutoSizeColumns on, arrangeView inside setdata rebuilds column offsets
                // itself.
                if(!AutoSizeColumns)initialiseDisFromStart(false);
            }
            setdata(f);
        }
        /// <summary>
        /// mettre la nouvelle valeur de cellule et acualiser
        /// </summary>
        public void setdata(object[,] newData)
        {
            // An empty array becomes 1x1, so a header cell always exists and the Last() calls
            // below always find an entry.
            if (newData.Length == 0) newData = new object[1, 1];
            Items = newData;

            // Positive difference appends columns at DefaultWidthColumn, with offsets continuing
            // after the current last column: last offset 300 and width 150, adding two, gives
            // offsets 450 and 600.
            int number = newData.GetLength(0) - WidthColumns.Count;
            float lastLeftColumn; 
            switch (number.CompareTo(0))
            {
                case 1:
                    lastLeftColumn = LeftColumnsFromStart.Last() + WidthColumns.Last();
                    for (int i = 0; i < number; i++)
                    {
                        WidthColumns.Add(DefaultWidthColumn);
                        LeftColumnsFromStart.Add(lastLeftColumn+DefaultWidthColumn*i);
                    }
                    break;
                case -1:
                    // Negative difference trims trailing entries: five stored sizes and a new
                    // width of 3 remove the two from index 3.
                    WidthColumns.RemoveRange(newData.GetLength(0), -number);
                    LeftColumnsFromStart.RemoveRange(newData.GetLength(0), -number);
                    break;
            }
            number = newData.GetLength(1) - HeightRows.Count;
            switch (number.CompareTo(0))
            {
                case 1:
                    // Same growth and trimming for rows, using DefaultHeightRow.
                    lastLeftColumn = TopRowsFromStart.Last() + HeightRows.Last();
                    for (int i = 0; i < number; i++)
                    {
                        HeightRows.Add(DefaultHeightRow);
                        TopRowsFromStart.Add(lastLeftColumn + DefaultHeightRow * i);
                    }
                    break;
                case -1:
                    HeightRows.RemoveRange(newData.GetLength(1), -number);
                    TopRowsFromStart.RemoveRange(newData.GetLength(1), -number);
                    break;
            }
            //correction de la cellule sélectionnée
            if (selected.IsEmpty) { }
            else if (columnsCount == 1&& HeaderColumnFix || rowsCount == 1 && HeaderRowFix)
            {
                // When only the fixed header remains along either axis, no selectable cell is
                // left.
                selected = Point.Empty;
            }
            else
            {
                // Otherwise the selection is pulled back onto the last column or row if the grid
                // shrank under it.
                if (!(selected.X < columnsCount)) selected = new Point(columnsCount - 1, selected.Y);
                if (!(selected.Y < rowsCount)) selected = new Point(selected.X, rowsCount - 1);
            }
            arrangeView();
        }
        #endregion
        #region Initialisation arrange
        /// <summary>
        /// met en forme le tableau
        /// </summary>
        public void arrangeView()
        {
            if (dontRefresh) return;
            // Widths are recomputed with range true, which leaves offsets alone, so they are
            // rebuilt once afterwards instead of being shifted per column.
            if (AutoSizeColumns)
            {
                for (int i = 0; i < columnsCount; i++) arrangeWidthColumn(i, true);
                initialiseDisFromStart(false);
            }
            // Scroll bars are sized from the final offsets before repainting.
            arangeVSB();
            arangeHSB();
            refresh();
        }
        private void initialiseDisFromStart(bool row)
        {
            // Rebuilds offsets as running sums: heights 30, 30, 45 give 0, 30, 60.
            List<float> rows = row ? TopRowsFromStart : LeftColumnsFromStart;
            List<float> heights = row ? HeightRows : WidthColumns;
            rows.Clear();
            float n = 0;
            for (int i = 0; i < heights.Count; i++)
            {
                rows.Add(n);
                n += heights[i];
            }
        }
        #endregion
        #region modValues(click)
        /// <summary>
        /// ajout de colonnes
        /// </summary>
        public void ColumnsAdd(int num)
        {
            // dest is larger, so the whole current array is copied into its left part and the new
            // columns start as null.
            CopyArray(new object[columnsCount+num,rowsCount],false);
        }
        /// <summary>
        /// met le nombre de colonnes requis, en arrondissant a 1
        /// </summary>
        public void setNumberColumn(int num)
        {
            // Zero is raised to one so the header column survives; Sgadol is true only when
            // shrinking.
            if (num == 0) num = 1;
            CopyArray(new object[num, rowsCount],  columnsCount>num);
        }
        /// <summary>
        /// retirer des colonnes
        /// </summary>
        public void ColumnsRemoveRange(int num)
        {
            // Removes num columns from the end.
            CopyArray(new object[columnsCount-num, rowsCount],true);
        }
        /// <summary>
        /// renverse le tableau
        /// </summary>
        public void renverseData()
        {
            // Transposes: old column c becomes row c, so arr[x, y] takes Items[y, x]. setdata then
            // resizes the size lists, keeping existing sizes for indexes present in both shapes.
            object[,] arr=new object[Items.GetLength(1),Items.GetLength(0)];
            for (int y = 0; y < Items.GetLength(0); y++)
            {
                for (int x = 0; x < Items.GetLength(1); x++) arr[x, y] = Items[y, x];
            }
            setdata(arr);
        }
        /// <summary>
        /// supprimer des lignes
        /// </summary>
        public void rowsRemoveRange(int num)
        {
            // Removes num rows from the end.
            CopyArray(new object[columnsCount, rowsCount- num],true);
        }
        /// <summary>
        /// ajouter des lignes
        /// </summary>
        public void RowsAdd(int num)
        {
            // Appends num empty rows.
            CopyArray(new object[columnsCount, rowsCount+num],false);

        }
        /// <summary>
        /// definir le nombre de lignes pour ce tableau
        /// </summary>
        public void setNumberRow(int num)
        {
            // Zero is raised to one so the header row survives.
            if (num == 0) num = 1;
            CopyArray(new object[columnsCount, num],  rowsCount>num);
        }
        /// <summary>
        /// recuperer une cellule
        /// </summary>
        public object getCell(int x, int y)
        {
            return Items[x, y];
        }
        /// <summary>
        /// modfier une cellule
        /// </summary>
        public void setCell(int x, int y, object newValue)
        {
            // No repaint happens here; with AutoSizeColumns on, the column width is recomputed and
            // later column offsets shift by the difference.
            Items[x, y] = newValue;
            if(AutoSizeColumns) arrangeWidthColumn(x, false);
        }

        #endregion
        #region Affichage du DataGrid
        protected override void OnResize(EventArgs e)
        {
            // The bitmap is rebuilt at the new size before the scroll bars are laid out against
            // it.
            editSizeDaf(); arangeVSB(); arangeHSB(); base.OnResize(e);
        }
        private void editSizeDaf()
        {
            canvas.Dispose();
            // A zero-sized bitmap can't be created, so the old one is kept while either dimension
            // is zero.
            if (Width > 0 && Height > 0) { daf.Dispose(); daf = new Bitmap(Width, Height); }
            canvas = Graphics.FromImage(daf);
            refresh();}
        /// <summary>
        /// All drawing goes to the off-screen bitmap; painting only copies it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe) { if (daf != null)pe.Graphics.DrawImageUnscaled(daf, 0, 0);}
        public void activeRefresh(){dontRefresh = false; arrangeView();}
        /// <summary>
        /// Clears to the parent's background, finds the visible cell range, draws each visible
        /// column and then column 0, so the header column covers scrolled cells beneath it. Refresh
        /// then triggers OnPaint to copy the bitmap.
        /// </summary>
        public virtual void refresh()
        {
            if (dontRefresh) return;
            // With no parent, the bitmap is not cleared first.
            if(Parent!=null) using (var brush = new SolidBrush(Parent.BackColor)) canvas.FillRectangle(brush, 0, 0, Width, Height);
            arangeCellsView();
            for (int i = 0; i < cellsView.Width; i++)
            {
                tsayerColumn(cellsView.Left + i);
            }
            tsayerColumn(0);
            Refresh();
        }
        private Graphics canvas;
        private Rectangle cellsView;
        private Bitmap daf;
        private void arangeCellsView()
        {
            // Builds a rectangle of cell indexes, not pixels. Left and top are kept at 1 or more
            // because row 0 and column 0 are drawn separately; right and bottom are exclusive and
            // limited to the counts.
            int LeftView = LeftColumnsFromStart.indexFirstSorted(f => f > leftStart)-1;
            if (LeftView < 1) LeftView = 1;
            int TopView = TopRowsFromStart.indexFirstSorted(f => f > topStart) - 1;
            if (TopView < 1) TopView = 1;
            int RightView = LeftColumnsFromStart.indexLastSorted(f => f < leftStart + clientWidth) + 1;
            if (RightView> columnsCount) RightView = columnsCount;
            int BottomView = TopRowsFromStart.indexLastSorted(f => f < topStart + clientHeight) + 1;
            if (BottomView > rowsCount) BottomView = rowsCount;
            cellsView = new Rectangle(LeftView, TopView, RightView-LeftView, BottomView-TopView);
        }
        /// <summary>
        /// Row 0 is drawn after the visible rows so the header row covers scrolled cells.
        /// </summary>
        protected virtual void tsayerColumn(int index)
        {
            for (int i = 0; i < cellsView.Height; i++)
            {
                tsayerCell(index, cellsView.Top + i);
            }
            tsayerCell(index, 0);
        }
        protected virtual void tsayerCell(int x, int y)
        {
            // A fixed header column keeps its place and is never culled; other columns are shifted
            // by the scroll offset and skipped when wholly outside the view.
            float width = WidthColumns[x];
            float left = LeftColumnsFromStart[x];
            if (!HeaderColumnFix || x != 0)
            {
                if (left + width < leftStart || left > leftStart + clientWidth) return;
                left -= leftStart;
            }
            float height = HeightRows[y];
            float top = TopRowsFromStart[y];
            if (!HeaderRowFix || y != 0)
            {
                if (top + height < topStart || top > topStart + clientHeight) return;
                top -= topStart;
            }
            // Shifting by half the pen width keeps the left grid line from being cut off at the
            // edge.
            left += penGrid.Width / 2;
            // In right-to-left mode the left edge is measured from the right: client width 500,
            // left 10 and width 150 give 340.
            if (right) left = ClientSize.Width - left - width;
            drawCell(canvas, x, y, left, top, false);
        }
        /// <summary>
        /// Hook for drawing cell content, called only for non-null cells; Reka is the background
        /// brush and print tells screen from printer. The base draws nothing.
        /// </summary>
        protected virtual void drawObectInCell(Graphics G, int x, int y, float left, float top, SolidBrush Reka,bool print)
        {
        }
        private void drawCell(Graphics G, int x, int y, float left, float top, bool print)
        {
            SolidBrush brush =reka(x, y);
            G.FillRectangle(brush, left, top, WidthColumns[x], HeightRows[y]);
            G.DrawRectangle(penGrid, left, top, WidthColumns[x], HeightRows[y]);
            if (Items[x, y] != null) drawObectInCell(G, x, y, left, top,brush,print);
            // Any brush other than the two shared ones is disposed here, so a reka override must
            // return a new brush for any other colour.
            if (brush != HeaderColor && brush != BackColor) brush.Dispose();
        }/// <summary>
         /// Donne la couleur de chaque cellule
         /// </summary>
        protected virtual SolidBrush reka(int x, int y)
        {
            SolidBrush R;
            // Cells in a fixed header row or column take HeaderColor.
            if (HeaderRowFix && y == 0 || HeaderColumnFix && x == 0) R = HeaderColor;
            else R = BackColor;
            // The selected cell is darkened by 30 per channel, floored at 0: (20, 100, 200)
            // becomes (0, 70, 170).
            if (!(selected.IsEmpty || x != selected.X || y != selected.Y)) return new SolidBrush(Color.FromArgb(Math.Max(0, R.Color.R - 30), Math.Max(0, R.Color.G - 30), Math.Max(0, R.Color.B - 30)));
            return R;
        }

        /// <summary>
        /// Default measure for arrangeWidthColumn; subclasses return the real width of Items[x, y].
        /// </summary>
        protected virtual float mesureWidthItem(int x,int y) {return DefaultWidthColumn;}
        /// <summary>
        /// Mettre en forme la largeur d'une colonne
        /// </summary>
        protected void arrangeWidthColumn(int x,bool range)
        {
            // Width becomes the widest non-null item plus the pen width, e.g. 120 + 1 = 121, or
            // DefaultWidthColumn when nothing measures at least 1. With range false, later offsets
            // shift by the change; with range true the caller rebuilds them.
            if (dontRefresh) return;
            float maxWidth=0,width;
            for (int i = 0; i < rowsCount; i++)
            {
                if (Items[x,i] == null) continue;
                width = mesureWidthItem(x, i);
                if (width > maxWidth) maxWidth = width;
            }
            if (maxWidth < 1) maxWidth = DefaultWidthColumn;
            maxWidth += penGrid.Width;
            float dif = maxWidth - WidthColumns[x];
            WidthColumns[x] = maxWidth;
            if (!range) for (int i = x+1; i < LeftColumnsFromStart.Count; i++) LeftColumnsFromStart[i] += dif;
        }
        #endregion
        #region scroll bars
        /// <summary>
        /// Scroll offsets live in the scroll bar values, so setting them raises ValueChanged and a
        /// refresh unless dontRefresh is set.
        /// </summary>
        protected int leftStart{get{return HSB.Value;}private set{HSB.Value = value;}}protected int topStart{get{return VSB.Value;}private set{VSB.Value = value;}}

        protected HScrollBar HSB;
        protected VScrollBar VSB;
        /// <summary>
        /// Off-screen text box that takes focus on a click so that key presses reach OnKeyDown
        /// through button1_KeyDown.
        /// </summary>
        protected TextBox button1;
        private void InitializeComponent()
        {
            this.HSB = new System.Windows.Forms.HScrollBar();
            this.VSB = new System.Windows.Forms.VScrollBar();
            this.button1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // HSB
            // 
            this.HSB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.HSB.Location = new System.Drawing.Point(0, 33);
            this.HSB.Name = "HSB";
            this.HSB.Size = new System.Drawing.Size(83, 17);
            this.HSB.TabIndex = 0;
            this.HSB.Visible = false;
            this.HSB.ValueChanged += new System.EventHandler(this.HSB_ValueChanged);
            // 
            // VSB
            // 
            this.VSB.Dock = System.Windows.Forms.DockStyle.Right;
            this.VSB.Location = new System.Drawing.Point(83, 0);
            this.VSB.Name = "VSB";
            this.VSB.Size = new System.Drawing.Size(17, 50);
            this.VSB.TabIndex = 1;
            this.VSB.Visible = false;
            this.VSB.ValueChanged += new System.EventHandler(this.VSB_ValueChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(-75, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.KeyDown += new KeyEventHandler(button1_KeyDown);
            // 
            // simpleGrid
            // 
            this.Controls.Add(this.HSB);
            this.Controls.Add(this.VSB);
            this.Controls.Add(this.button1);
            this.ResumeLayout(false);

        }
        #region  size of scrollbar
        /// <summary>
        /// Visible area left over once a shown scroll bar is taken away.
        /// </summary>
        protected int clientWidth { get { return ClientSize.Width - (VSB.Visible ? VSB.Width : 0); } }
        protected int clientHeight { get { return ClientSize.Height - (HSB.Visible ? HSB.Height : 0); } }
        private void arangeHSB()
        {
            if (dontRefresh || clientWidth <= 0) return;
            // Scroll range is total content width minus visible width: content ending at 1000 with
            // a 400 client gives 600.
            float maxScroll = LeftColumnsFromStart[columnsCount - 1] + WidthColumns[columnsCount - 1] - clientWidth;
            if (maxScroll <= 0)
            {
                HSB.Visible = false;
                leftStart = 0;
                HSB.Value = 0;
            }
            else
            {
                // Pulls the offset back when the content has shrunk below it.
                if (leftStart > maxScroll) HSB.Value =leftStart= (int)maxScroll;
                // Half a view per page: min(400, 600) / 2 = 200, and Maximum 800 lets the thumb
                // reach about 600.
                int largeChange = Math.Min(clientWidth, (int)maxScroll) / 2;
                HSB.Maximum = (int)maxScroll + largeChange;
                HSB.LargeChange = largeChange;
                HSB.Visible = true;
             }
        }
        private void arangeVSB()
        {
            if (dontRefresh || clientHeight <= 0) return;
            // Same layout vertically, using row offsets and the client height.
            float maxScroll = TopRowsFromStart[rowsCount - 1] + HeightRows[rowsCount - 1] - clientHeight;
            if (maxScroll <= 0)
            {
                VSB.Visible = false;
                topStart = 0;
             VSB.Value = 0;
            }
            else 
            {
                if (topStart > maxScroll) VSB.Value = topStart= (int)maxScroll;
                int largeChange = Math.Min(clientHeight, (int)maxScroll) / 2;
                VSB.Maximum = (int)maxScroll + largeChange;
                VSB.LargeChange = largeChange;
               VSB.Visible = true;
            }

        }
        #endregion
        #region actions
        private void HSB_ValueChanged(object sender, EventArgs e)
        {
            refresh();
        }

        private void VSB_ValueChanged(object sender, EventArgs e)
        {
            refresh();
        }
        #endregion
        #endregion
        #region imprimé
        /// <summary>
        /// printX and printY carry the next cell between PrintPage calls; the Pos fields are
        /// positions inside the margins.
        /// </summary>
        private int printX, printY;
        float printYPos, printXPos;
        /// <summary>
        /// met en place toutes les conditions pour imprimer
        /// </summary>
        private int printCell(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Return codes: 1 all rows done, 2 past the last column, 3 row doesn't fit down the
            // page, 4 cell doesn't fit across, 0 drawn.
            if (!(printY < rowsCount)) return 1;
            if (!(printX < columnsCount)) return 2;
            float wide = WidthColumns[printX], height = HeightRows[printY];
            int FixedHeight = printY == 0 ? 0 : fixRowHeight;
            // A row taller than the space under the header is still printed, clipped, once it is
            // first on the page: margin height 1000, header 30, row 1200 at position 30 is drawn
            // 970 high instead of being pushed to the next page forever.
            if (printYPos + height > e.MarginBounds.Height&&(!(e.MarginBounds.Height -FixedHeight< height)||(int)(printYPos+0.1)!= FixedHeight)) return 3;
            int FixedWidth = printX == 0 ? 0 : fixColumnWidth;
            if (printXPos +wide> e.MarginBounds.Width && (!(e.MarginBounds.Width - FixedWidth < wide) || (int)(printXPos + 0.1) != FixedWidth)) return 4;
            if (wide > e.MarginBounds.Width - FixedWidth) wide = e.MarginBounds.Width - FixedWidth;
            if (height > e.MarginBounds.Height - FixedHeight) height = e.MarginBounds.Height - FixedHeight;
            float left = e.MarginBounds.Left + printXPos;
            // Mirrored against the page width in right-to-left mode.
            if (RightToLeft == System.Windows.Forms.RightToLeft.Yes) left = e.PageBounds.Width - left - wide;
            drawCell(e.Graphics, printX, printY, left, e.MarginBounds.Top + printYPos, true);
            return 0;
        }
        public virtual void BeginPrint()
        {
            // Must run before the first PrintPage of a job.
            printX = printY = 0;
        }
        public void PrintPage(PrintPageEventArgs e)
        {
            // firstX and firstY are where this page's cells start; with fixed headers, printing
            // begins at index 0 and then jumps to them.
            int firstX = printX, nextX = 0, firstY = printY;
            if (HeaderRowFix) printY = 0;
            if (HeaderColumnFix) printX = 0;
            printXPos = 0;printYPos = 0;
            bool outWithX= false;
            while (true)switch (printCell(e))
            {
        //ecrire une cellule normale
                    case 0:
                    printXPos += WidthColumns[printX];
                    // After the header column, printing jumps to this page's first column.
                    if (printX < firstX) printX = firstX;
                    else printX++;
                    break;
                    //changer ligne apres debordement en X
                    case 4:
                    printXPos = 0;
                    printYPos += HeightRows[printY];
                    if (printY < firstY) printY = firstY;
                    else printY++;
                    // nextX records the first column that didn't fit, which is where the next page
                    // across begins.
                    nextX = printX;
                    printX = HeaderColumnFix ? 0 : firstX;
                    break;
                    //depasser le dernier colonne
                    case 2:
                    // The row ended because every column was printed, so this page reached the
                    // last column.
                    outWithX = true;
                    goto case 4;
                    //depasser le dernier page
                    case 3:
                    // Page is full: if the last column was reached, the next page starts at column
                    // 0 from the row that didn't fit; otherwise it repeats the same rows with the
                    // next columns.
                    e.HasMorePages = goToAnotherPage(outWithX?1:0,nextX, firstY);
                    return;
                    //finir le printage
                    case 1:
                    // All rows done: finish if the last column was reached, else go on with the
                    // next columns from the same first row.
                    e.HasMorePages = goToAnotherPage(outWithX?2:0,nextX, firstY);
                    return;
            }
        }
        /// <summary>
        /// changer la page
        /// </summary>
        /// <param name="mode">sortir de toutes les pages|||||||||debordemnt</param>
        private bool goToAnotherPage(int mode, int maxX, int baseY)
        {
            // Mode 0 moves to the next band of columns over the same rows, mode 1 to the next band
            // of rows from column 0, and anything else ends the job; the result becomes
            // HasMorePages.
            switch (mode)
            {
                //default
                case 0:
                    printX = maxX;
                    printY = baseY;
                    return true;
                case 1:
                    printX = 0;
                    return true;
                //finir le printage
                case 2:
                    return false;
                default:
                    return false;
            }
        }
        #endregion
        #endregion
        #region mouse(click)
        /// <summary>
        /// Variable qui permet de trouver la ligne et la cellule selectionée 
        /// </summary>
        public Point selected { get; set; }

        /// <summary>
        /// detecter un click
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Focuses the hidden text box so keys are routed; clicks on fixed headers are ignored,
            // and ChangeSelected takes offsets, so the current position is subtracted.
            button1.Select();
            if (CanSelectCell)
            {
                Point newselected = PointFromMouse(e.Location);
                if ((!HeaderColumnFix || newselected.X != 0) && (!HeaderRowFix || newselected.Y != 0)) ChangeSelected(newselected.X - selected.X, newselected.Y - selected.Y);
            }
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Métodhe qui transforme les coordonés de la sourit en pointe dans le tableau
        /// </summary>
        private Point PointFromMouse(Point mouse)
        {
            // Mirrors x in right-to-left mode and adds the scroll offsets. A search result of 0
            // stays 0, a positive one drops by one, and a negative one maps to the last column or
            // row.
            if (right) mouse.X = ClientSize.Width - mouse.X;
            int x = LeftColumnsFromStart.indexFirstSorted(f => f > mouse.X + leftStart), y = TopRowsFromStart.indexFirstSorted(f => f > mouse.Y + topStart);
            return new Point(x==0?0:x>0?x - 1 : columnsCount - 1, y==0?0:y>0?y - 1 : rowsCount - 1);
        }
        #endregion
        #region Key
        /// <summary>
        /// métho production d'evenement pour le transfert depuis le control de hors scéne
        /// </summary>
        private void button1_KeyDown(object sender, KeyEventArgs e){OnKeyDown(e);}
        /// <summary>
        /// Methode evenement du key up pour bouger la cellule selectioné
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keys act only on an existing selection. Left and Right swap in right-to-left mode,
            // and Home goes to the first selectable column.
            if (selected.IsEmpty) return;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    ChangeSelected(0, -1);
                    break;
                case Keys.Down:
                    ChangeSelected(0, 1);
                    break;
                case Keys.Left:
                    ChangeSelected(right?1:-1, 0);
                    break;
                case Keys.Right:
                    ChangeSelected(right ? -1 : 1, 0);
                    break;
                case Keys.Home:
                    ChangeSelected(-selected.X + (HeaderColumnFix ? 1 : 0), 0);
                    break;
                case Keys.End:
                    ChangeSelected(columnsCount - selected.X - 1, 0);
                    break;
                case Keys.PageUp:
                    ChangeRangeSelected(-1);
                    break;
                case Keys.PageDown:
                    ChangeRangeSelected(1);
                    break;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// pour la touche pg et pass
        /// </summary>
        private void ChangeRangeSelected(int y)
        {
            // A page is the visible height minus any fixed header. The row at that distance is
            // selected, and the view scrolls by as much as the selection moved on screen, kept
            // within 0 and Maximum - LargeChange.
            dontRefresh = true;
            int oldTop = MouseFromSelected(false);
            int distance = (clientHeight - (HeaderRowFix ? (int)HeightRows[0] : 0)) * y;
            int targetTop = MouseFromSelected(false) + distance;
            int newRow = PointFromMouse(new Point(0, targetTop)).Y;
            // Paging up steps one row down from the row found, except at the last row or at the
            // very top of the grid.
            if (y < 0 && newRow < rowsCount - 1 && (newRow != 0 || topStart + targetTop > 0)) newRow++;
            if (newRow == 0 && HeaderRowFix) newRow = 1;
            selected = new Point(selected.X, newRow);
            int newTop = MouseFromSelected(false);
            int newTopStart = topStart + newTop - oldTop;
            if (newTopStart < 0) topStart = 0;
            else if (newTopStart > VSB.Maximum - VSB.LargeChange) topStart = VSB.Visible ?  VSB.Maximum - VSB.LargeChange : 0;
            else topStart = newTopStart;
            dontRefresh = false;
            refresh();
        }
        /// <summary>
        /// changer de cellule
        /// </summary>
        private void ChangeSelected(int x, int y)
        {
            // Clamps to the selectable range and stops if nothing changed, unless there was no
            // selection: with the header column fixed, moving left from column 1 stays on 1.
            int newx = Math.Min(columnsCount - 1, Math.Max(selected.X + x, HeaderColumnFix ? 1 : 0)), newy = Math.Min(rowsCount - 1, Math.Max(selected.Y + y, HeaderRowFix ? 1 : 0));
            if (!(selected.IsEmpty || selected.X != newx || selected.Y != newy)) return;

            Point old = selected;
            selected = new Point(newx,newy);
            // Repaints from scrolling are held back; a scroll triggers one full refresh, otherwise
            // only the old and new cells are redrawn.
            dontRefresh = true;
            bool arange = arangeSelected();
            dontRefresh = false;
            if (arange) refresh();
            else
            {
                // The old cell is redrawn only if it still lies inside the grid.
                if (old.X >= 0 && old.Y >= 0 && old.X < columnsCount && old.Y < rowsCount) tsayerCell(old.X, old.Y);
                tsayerCell(selected.X, selected.Y); Refresh();
            }
        }
        /// <summary>
        /// pour recuperer les distances de la sélection dans la page
        /// </summary>
        private int MouseFromSelected(bool Left)
        {
            // Distance of the selected cell's left or top edge from the scroll offset.
            return Left ? (int)LeftColumnsFromStart[selected.X] - leftStart : (int)TopRowsFromStart[selected.Y] - topStart;
        }
        /// <summary>
        /// Scrolls so the selected cell is not under the fixed headers or past the right or bottom
        /// edge, changing at most one offset per call, and returns true if it scrolled. A bottom
        /// edge at 410 with a 400 client height scrolls down 10.
        /// </summary>
        private bool arangeSelected()
        {
            int left = MouseFromSelected(true);
            if (left < fixColumnWidth)
            {
                leftStart += left - fixColumnWidth;
                return true;
            }
            int Top = MouseFromSelected(false);
            if (Top < fixRowHeight)
            {
                topStart += Top - fixRowHeight;
                return true;
            }
            int right = left + (int)WidthColumns[selected.X];
            if (right > clientWidth)
            {

                leftStart -= clientWidth - right;
                return true;
            }
            int bottom = Top + (int)HeightRows[selected.Y];
            if (bottom > clientHeight)
            {
                topStart -= clientHeight - bottom;
                return true;
            }
            return false;
        }
        #endregion
    }
}
