/*
 * Draws each cell of the inherited Items grid as text, taking the text from the cell object's
 * ToString or, when ValueMember is set, from that named property. drawObectInCell uses GDI+
 * DrawString when printing and TextRenderer on screen, with matching alignment in both.
 * mesureWidthItem sizes cells from the same text, and AllText flattens the grid into tab- and
 * newline-separated text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace dateAstronomy.Jalterel
{
    /// <summary>
    /// Affiche des données présentées dans forme grille.
    /// </summary>
	public class simpleGridText : simpleGrid
	{ 
		/// <summary>
		/// Flags shared by every on-screen draw; the horizontal alignment flag is added per call.
		/// </summary>
		const TextFormatFlags flagBase =
			TextFormatFlags.NoFullWidthCharacterBreak |
			TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak |
			TextFormatFlags.WordEllipsis | TextFormatFlags.PreserveGraphicsTranslateTransform |
			TextFormatFlags.NoPadding;

		protected Font printFont;


		bool pTextCentered;

		[DefaultValue(true)]
		[System.ComponentModel.Category("Apparence")]
		public bool TextCentered
		{
			get
			{
				return pTextCentered;
			}
			set { pTextCentered = value; }
		}

		[System.ComponentModel.Category("Comportement")]
		string pValueMember;
		public string ValueMember
		{
			get { return pValueMember; }
			set
			{
				pValueMember = value;
				// Redraws the grid as soon as the member changes, since every cell's text depends
				// on it.
				OnValueMemberChanged();
			}
		}
		protected virtual void OnValueMemberChanged()
		{
			refresh();
		}



		public simpleGridText()
		{
			TextCentered = true;
		}

		private string ToString(object o)
		{
			// With no member, the object's ToString is used; otherwise a null property value
			// throws ArgumentException.
			if (ValueMember == null || ValueMember == "")
				return o.ToString();
			else
			{
				object v = dateAstronomy.extension.GetPropertyValue(o.GetType(), o, ValueMember, null);
				if (v==null)
					throw new ArgumentException();
				return v.ToString();
			}
		}

		protected override void drawObectInCell(Graphics G, int x, int y, float left, float top, SolidBrush Reka, bool print)
		{
			string texto = ToString(Items[x, y]);

			//dibujamos el texto
			TextFormatFlags flag = flagBase;

			if (TextCentered)
				flag |= TextFormatFlags.HorizontalCenter;
			else
				flag |= (right ? TextFormatFlags.Right : TextFormatFlags.Left);

			
			// The printing path expresses the same alignment through StringFormat, where Far means
			// right and Near means left.
			if (print)
				G.DrawString(texto, Font, ForeColor, new RectangleF(left, top, WidthColumns[x], HeightRows[y]), new StringFormat { LineAlignment = StringAlignment.Center, Alignment = TextCentered ? StringAlignment.Center : right ? StringAlignment.Far : StringAlignment.Near });
			else
				TextRenderer.DrawText(G, texto, Font, new Rectangle((int)left, (int)top, (int)WidthColumns[x], (int)HeightRows[y]), ForeColor.Color, Reka.Color, flag);

		}

		public override void BeginPrint()
		{
			base.BeginPrint();
			printFont = new Font(Font.FontFamily, Font.Size * 6f);
		}

		public string AllText
		{
			get
			{
				StringBuilder s = new StringBuilder();
				for (int y = 0; y < Items.GetLength(1); y++)
				{
					for (int x = 0; x < Items.GetLength(0); x++)
					{

						// A null cell past the first column is skipped without a tab, so a row a,
						// null, c yields "a\tc". These cells are appended directly, without
						// ValueMember.
						if (Items[x, y] == null && x != 0)
							continue;

						if (x == 0)
						{
							if (y != 0)
								s.Append("\r\n");
						}
						else
							s.Append("\t");

						s.Append(Items[x, y]);
					}
				}
				return s.ToString();
			}
		}


		protected override float mesureWidthItem(int x, int y)
		{
			// Measures the same text that is drawn on screen, so column widths fit the rendered
			// cells.
			return TextRenderer.MeasureText(ToString(Items[x, y]), Font).Width;
		}
	}
}
