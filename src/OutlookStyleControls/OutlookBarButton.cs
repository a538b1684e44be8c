using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace OutlookStyleControls
{
    /// <summary>
    /// Represents a button on an OutlookBar control
    /// </summary>
    public class OutlookBarButton
    {
        #region Private Members

        //Is Disabled?
        private bool enabled = true;
        //Image of the button
        protected Image image;
        //User-defined data
        protected object tag;
        //Text of the button
        protected string text;
        //Height of the button
        protected int height;
        //Parent of this button.
        protected OutlookBar parent;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor with no parameters
        /// </summary>
        public OutlookBarButton()
        {
            parent = new OutlookBar();
            text = "";
        }
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="parent">Parent of this button</param>
        public OutlookBarButton(OutlookBar parent)
        {
            this.parent = parent;
            text = "";
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates wether the button is enabled
        /// </summary>
        [Category("Behavior"),
		Description("Indicates wether the button is enabled"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled
        {
			get { return enabled; }
			set { enabled = value; }
		}
		/// <summary>
		/// The image that will be displayed on the button
		/// </summary>
		[Category("Data"),
		Description("The image that will be displayed on the button"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image Image
        {
			get { return image; }
			set
            {
				image = value;
				parent.Invalidate();
			}
		}

		/// <summary>
		/// User-defined data to be associated with the button
		/// </summary>
		[Category("Appearance"),
		Description("User-defined data to be associated with the button"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public object Tag
        {
			get { return tag; }
			set { tag = value; }
		}
		/// <summary>
		/// Gets/sets the parent of this button
		/// </summary>
		internal OutlookBar Parent
        {
			get { return parent; }
			set { parent = value; }
		}
		/// <summary>
		/// The text that will be displayed on the button
		/// </summary>
		[Category("Appearance"),
		Description("The text that will be displayed on the button"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Text
        {
			get { return text; }
			set
            {
				text = value;
				parent.Invalidate();
			}
		}

        //Gets the height of the button
        public int Height
        {
            get
            {
                if (parent != null)
                    return parent.ButtonHeight;
                else
                    return 30;
            }
        }

        //Gets the width of the button
        public int Width
        {
            get
            {
                if (parent != null)
                    return parent.Width - 2;
                else
                    return 60;
            }
        }

		#endregion

		#region Public Methods

		/// <summary>
        /// Paints this button
        /// </summary>
        /// <param name="graphics">Graphics used for drawing</param>
        public void PaintButton(Graphics graphics,int x, int y, bool IsSelected, bool IsHovering)
        {
            Brush backgroundBrush;
            //Gets the rectangle that is to be filled by the brush
            Rectangle rect = new Rectangle(0, y, this.Width,this.Height);
            if (enabled == true)
            {
                //If the button is selected
                if (IsSelected == true)
                {
                    if (IsHovering == true)
                        backgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, parent.GradientButtonSelectedDark, parent.GradientButtonSelectedLight, 90f);
                    else
                        backgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, parent.GradientButtonSelectedLight, parent.GradientButtonSelectedDark, 90f);
                }
                else
                {
                    //If the mouse is over the button
                    if (IsHovering == true)
                        backgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, parent.GradientButtonHoverLight, parent.GradientButtonHoverDark, 90f);
                    else
                        backgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, parent.GradientButtonNormalLight, parent.GradientButtonNormalDark, 90f);
                }
            }
            else
                backgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, parent.GradientButtonNormalLight, parent.GradientButtonNormalDark, 90f);
                        
            //Fills the background
            graphics.FillRectangle(backgroundBrush, x, y, this.Width, this.Height);
            //Disposes of the brush
            backgroundBrush.Dispose();
            //Draws the text
            if (!string.IsNullOrEmpty(text))
                graphics.DrawString(this.Text, parent.Font, Brushes.Black, 36, y + Height/2 - parent.Font.Height / 2);
            //Paints the button's image
            if (image != null)
                graphics.DrawImage(this.image, 18 - this.image.Width / 2, y + Height / 2 - image.Height / 2,image.Width,image.Height);
        }

        #endregion

    }
}
