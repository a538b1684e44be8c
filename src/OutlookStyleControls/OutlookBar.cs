using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookStyleControls
{
    /// <summary>
    /// A bar of OutlookBarButtons painted one under the other. Clicking a button selects it and
    /// raises Click with that button.
    /// </summary>
    public class OutlookBar : Control
    {
        /// <summary>
        /// Carries the button that was clicked
        /// </summary>
        public class ButtonClickEventArgs : EventArgs
        {
            public ButtonClickEventArgs(OutlookBarButton selectedButton)
            {
                SelectedButton = selectedButton;
            }

            public OutlookBarButton SelectedButton { get; private set; }
        }

        public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);

        /// <summary>
        /// The buttons of a bar; adding a button makes the bar its parent
        /// </summary>
        public class OutlookBarButtonCollection : List<OutlookBarButton>
        {
            private OutlookBar owner;

            public OutlookBarButtonCollection(OutlookBar owner)
            {
                this.owner = owner;
            }

            public new void Add(OutlookBarButton button)
            {
                button.Parent = owner;
                base.Add(button);
                owner.Invalidate();
            }
        }

        #region Private Members
        private OutlookBarButtonCollection buttons;
        private OutlookBarButton selectedButton = null;
        private OutlookBarButton hoveringButton = null;
        private int buttonHeight = 30;
        #endregion

        public new event ButtonClickEventHandler Click;

        public OutlookBar()
        {
            buttons = new OutlookBarButtonCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        #region Public Properties
        public OutlookBarButtonCollection Buttons
        {
            get { return buttons; }
        }

        public int ButtonHeight
        {
            get { return buttonHeight; }
            set { buttonHeight = value; Invalidate(); }
        }

        public OutlookBarButton SelectedButton
        {
            get { return selectedButton; }
            set { selectedButton = value; Invalidate(); }
        }

        public Color GradientButtonNormalLight { get; set; } = Color.FromArgb(203, 225, 252);
        public Color GradientButtonNormalDark { get; set; } = Color.FromArgb(126, 166, 225);
        public Color GradientButtonHoverLight { get; set; } = Color.FromArgb(255, 255, 220);
        public Color GradientButtonHoverDark { get; set; } = Color.FromArgb(247, 192, 91);
        public Color GradientButtonSelectedLight { get; set; } = Color.FromArgb(251, 230, 148);
        public Color GradientButtonSelectedDark { get; set; } = Color.FromArgb(239, 150, 21);
        #endregion

        /// <summary>
        /// Gives the button under the point, or null
        /// </summary>
        private OutlookBarButton HitTest(int y)
        {
            int index = (y - 1) / buttonHeight;
            if (y < 1 || index >= buttons.Count)
            {
                return null;
            }
            return buttons[index];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < buttons.Count; i++)
            {
                OutlookBarButton button = buttons[i];
                button.PaintButton(e.Graphics, 1, i * buttonHeight + 1, button == selectedButton, button == hoveringButton);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            OutlookBarButton button = HitTest(e.Y);
            if (button != hoveringButton)
            {
                hoveringButton = button;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hoveringButton = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            OutlookBarButton button = HitTest(e.Y);
            if (button != null && button.Enabled)
            {
                SelectedButton = button;
                if (Click != null)
                {
                    Click(this, new ButtonClickEventArgs(button));
                }
            }
        }
    }
}
