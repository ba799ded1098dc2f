/*
 * Lets the user move and resize rectangle controls and tables on a template layout surface by
 * handling their MouseMove events. Both handlers share the form field m_MousePointPosition. A move
 * with no button pressed classifies where the pointer sits on the element and sets the form
 * cursor, and later moves with the left button held apply the mode chosen then. Positions are
 * clamped so an element can overhang its parent by at most Convert.ToInt32(OffXY.XY) pixels
 * (called m below) on any side. Sizes are clamped between the element's MinW or MinH and the
 * parent size minus that minimum.
 */
namespace Template_Self_Print
{
    using System;

    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using MyControls;
    using NPOI.HSSF.UserModel;
    using Common;

    public partial class TemplateSetting : Form
    {
        /// <summary>
        /// MouseMove handler for a CustomRectangleControl. With the left button down it moves or
        /// resizes the control according to m_MousePointPosition, then sends it to the back. In any
        /// other button state it recomputes m_MousePointPosition from the pointer and the control
        /// size and updates the cursor. The mode is only recomputed while the left button is not
        /// held, so a drag keeps the mode it started with even if the pointer crosses into another
        /// edge region.
        /// </summary>
        private void RecMouseMove(object sender, MouseEventArgs e)
        {
            // The cast gives null if the sender is some other type, and both branches below
            // dereference conRec, so this handler must only be attached to CustomRectangleControl
            // instances.
            MyControls.CustomRectangleControl conRec = sender as MyControls.CustomRectangleControl;
            if (e.Button == MouseButtons.Left)
            {
                // fc is hidden on every left-button move, before any movement is applied and
                // whatever the mode.
                if (fc != null) fc.Visible = false;
                
                // The mode read here was stored by an earlier call through this handler's else
                // branch. The left-button path only reads it and never changes it.
                switch (m_MousePointPosition)
                {
                    // e is in the control's client coordinates, and each step shifts the control
                    // by e - p. After the shift the pointer sits at offset p in client coordinates
                    // again, which is why p is never updated in this case, unlike p1 in the resize
                    // cases.
                    case EnumMousePointPosition.MouseDrag:
                        // Left-edge limit: the new Left may not go below -m, so the control can
                        // overhang the parent's left side by at most m pixels.
                        if (conRec.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Right + e.X - p.X > conRec.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            // Right-edge limit: shifts the control so its Right lands exactly on
                            // Parent.Width + m. Example: Parent.Width 500, m 5, Left 380, Right
                            // 480 and a step of 40 gives 520 > 505, so Left becomes 380 + (505 -
                            // 480) = 405 and Right becomes 505.
                            conRec.Left = conRec.Location.X + (conRec.Parent.Width + Convert.ToInt32(OffXY.XY) - conRec.Right);
                        }
                        else {
                            // Inside both limits the full horizontal step is applied.
                            conRec.Left = conRec.Left + e.X - p.X;
                        }

                        // The vertical axis is clamped the same way and independently, so a
                        // diagonal drag that hits the top edge still moves sideways.
                        if (conRec.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY)) {
                            // Pins Top at -m, so the control rises at most m pixels above its
                            // parent.
                            conRec.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Bottom + e.Y - p.Y > conRec.Parent.Height + Convert.ToInt32(OffXY.XY)) {
                            // Places Bottom exactly on Parent.Height + m, mirroring the horizontal
                            // case.
                            conRec.Top = conRec.Location.Y + (conRec.Parent.Height + Convert.ToInt32(OffXY.XY) - conRec.Bottom);
                        }
                        else {                        
                            conRec.Top = conRec.Top + e.Y - p.Y;
                        }
                        break;
                    // Resizing leaves Left and Top fixed, so the pointer's client coordinates grow
                    // with each step. For that reason p1 is advanced to e after every change, so
                    // each event applies only its own increment.
                    case EnumMousePointPosition.MouseSizeBottom:
                        // Height is kept between MinH and Parent.Height - MinH. Example: Height
                        // 100, p1.Y 100 and e.Y 112 give 112. The upper bound uses the height
                        // alone, not Top, so the bottom edge can still end up past the parent.
                        if (conRec.Height + e.Y - p1.Y < conRec.MinH) {
                            conRec.Height = conRec.MinH;
                        }
                        else if(conRec.Height + e.Y - p1.Y > conRec.Parent.Height - conRec.MinH) {
                            // Example: Parent.Height 400 and MinH 20 cap the height at 380.
                            conRec.Height = conRec.Parent.Height - conRec.MinH;
                        }
                        else {
                            conRec.Height = conRec.Height + e.Y - p1.Y;
                        }
                        // After the example above p1.Y is 112, so a next e.Y of 115 adds 3 rather
                        // than 15.
                        p1.X = e.X;
                        p1.Y = e.Y;
                        break;
                    // Width and height are each clamped on their own, with the same bounds as the
                    // right and bottom cases, and p1 is then advanced once for both axes.
                    case EnumMousePointPosition.MouseSizeBottomRight:
                        // Width is kept between MinW and Parent.Width - MinW, measured from p1.
                        if (conRec.Width + e.X - p1.X < conRec.MinW)
                        {
                            conRec.Width = conRec.MinW;
                        }
                        else if(conRec.Width + e.X - p1.X > conRec.Parent.Width - conRec.MinW)
                        {
                            conRec.Width = conRec.Parent.Width - conRec.MinW;
                        }
                        else {
                            conRec.Width = conRec.Width + e.X - p1.X;
                        }

                        if (conRec.Height + e.Y - p1.Y < conRec.MinH) {
                            conRec.Height = conRec.MinH;
                        }
                        else if(conRec.Height + e.Y - p1.Y > conRec.Parent.Height - conRec.MinH) {
                            conRec.Height = conRec.Parent.Height - conRec.MinH;
                        }
                        else {
                            conRec.Height = conRec.Height + e.Y - p1.Y;
                        }
                        p1.X = e.X;
                        p1.Y = e.Y;
                        break;
                    // Only the width changes here. p1 is still advanced on both axes, as in the
                    // other resize cases.
                    case EnumMousePointPosition.MouseSizeRight:
                        if (conRec.Width + e.X - p1.X < conRec.MinW)
                        {
                            conRec.Width = conRec.MinW;
                        }
                        else if (conRec.Width + e.X - p1.X > conRec.Parent.Width - conRec.MinW)
                        {
                            conRec.Width = conRec.Parent.Width - conRec.MinW;
                        }
                        else {
                            conRec.Width = conRec.Width + e.X - p1.X;
                        }
                        p1.X = e.X;
                        p1.Y = e.Y;
                        break;
                    // The Top, Left, BottomLeft, TopRight and TopLeft modes run the same clamped
                    // move as MouseDrag. They shift the control by e - p, leave its size unchanged
                    // and do not touch p1.
                    case EnumMousePointPosition.MouseSizeTop:
                        if (conRec.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Right + e.X - p.X > conRec.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = conRec.Location.X + (conRec.Parent.Width + Convert.ToInt32(OffXY.XY) - conRec.Right);
                        }
                        else
                        {
                            conRec.Left = conRec.Left + e.X - p.X;
                        }

                        if (conRec.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Bottom + e.Y - p.Y > conRec.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Top = conRec.Location.Y + (conRec.Parent.Height + Convert.ToInt32(OffXY.XY) - conRec.Bottom);
                        }
                        else
                        {
                            conRec.Top = conRec.Top + e.Y - p.Y;
                        }
                        break;

                    case EnumMousePointPosition.MouseSizeLeft:
                        if (conRec.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Right + e.X - p.X > conRec.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = conRec.Location.X + (conRec.Parent.Width + Convert.ToInt32(OffXY.XY) - conRec.Right);
                        }
                        else
                        {
                            conRec.Left = conRec.Left + e.X - p.X;
                        }

                        if (conRec.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Bottom + e.Y - p.Y > conRec.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Top = conRec.Location.Y + (conRec.Parent.Height + Convert.ToInt32(OffXY.XY) - conRec.Bottom);
                        }
                        else
                        {
                            conRec.Top = conRec.Top + e.Y - p.Y;
                        }
                        break;
                    // This mode is also a pure move with the margin clamp on both axes.
                    case EnumMousePointPosition.MouseSizeBottomLeft:
                        if (conRec.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Right + e.X - p.X > conRec.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = conRec.Location.X + (conRec.Parent.Width + Convert.ToInt32(OffXY.XY) - conRec.Right);
                        }
                        else
                        {
                            conRec.Left = conRec.Left + e.X - p.X;
                        }

                        if (conRec.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Bottom + e.Y - p.Y > conRec.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Top = conRec.Location.Y + (conRec.Parent.Height + Convert.ToInt32(OffXY.XY) - conRec.Bottom);
                        }
                        else
                        {
                            conRec.Top = conRec.Top + e.Y - p.Y;
                        }
                        break;
                    case EnumMousePointPosition.MouseSizeTopRight:
                        if (conRec.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Right + e.X - p.X > conRec.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = conRec.Location.X + (conRec.Parent.Width + Convert.ToInt32(OffXY.XY) - conRec.Right);
                        }
                        else
                        {
                            conRec.Left = conRec.Left + e.X - p.X;
                        }

                        if (conRec.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Bottom + e.Y - p.Y > conRec.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Top = conRec.Location.Y + (conRec.Parent.Height + Convert.ToInt32(OffXY.XY) - conRec.Bottom);
                        }
                        else
                        {
                            conRec.Top = conRec.Top + e.Y - p.Y;
                        }
                        break;
                    // Also a pure move; Width and Height are not touched.
                    case EnumMousePointPosition.MouseSizeTopLeft:
                        if (conRec.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Right + e.X - p.X > conRec.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Left = conRec.Location.X + (conRec.Parent.Width + Convert.ToInt32(OffXY.XY) - conRec.Right);
                        }
                        else
                        {
                            conRec.Left = conRec.Left + e.X - p.X;
                        }

                        if (conRec.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (conRec.Bottom + e.Y - p.Y > conRec.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            conRec.Top = conRec.Location.Y + (conRec.Parent.Height + Convert.ToInt32(OffXY.XY) - conRec.Bottom);
                        }
                        else
                        {
                            conRec.Top = conRec.Top + e.Y - p.Y;
                        }
                        break;
                }
                // Runs after every left-button step in every mode, placing the control behind its
                // siblings in the parent's z-order.
                conRec.SendToBack();
            }
            else
            {
                // MousePointPosition maps the pointer location within the control's size to a
                // mode. The result is stored so that the next left-button move uses it.
                m_MousePointPosition = this.MousePointPosition(conRec.Size, e);
                // マウス・カーソルの表示スタイル変更
                switch (m_MousePointPosition)
                {
                    // The cursor is set on the form, not on the control, so it stays in effect
                    // until some later call changes it.
                    case EnumMousePointPosition.MouseSizeNone:
                        this.Cursor = System.Windows.Forms.Cursors.Arrow;
                        break;
                    // MouseDrag shows SizeAll. Only MouseSizeBottom, MouseSizeRight and
                    // MouseSizeBottomRight get a directional cursor; every other edge and corner
                    // mode also shows SizeAll, matching the left-button branch, which only moves
                    // the control in those modes.
                    case EnumMousePointPosition.MouseDrag:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeBottom:
                        this.Cursor = System.Windows.Forms.Cursors.SizeNS;
                        break;
                    case EnumMousePointPosition.MouseSizeTop:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeLeft:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeRight:
                        this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomLeft:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomRight:
                        this.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                        break;
                    case EnumMousePointPosition.MouseSizeTopLeft:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeTopRight:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                }      

            }
        }

        /// <summary>
        /// MouseMove handler for a Table. It uses the same hover-then-drag scheme and clamping as
        /// RecMouseMove and shares its m_MousePointPosition, p and p1. It differs in three ways: fc
        /// is not hidden, the table is not sent to the back, and MouseSizeRight is the only mode
        /// that resizes. Every other mode, including MouseSizeBottom and MouseSizeBottomRight,
        /// shifts the table by e - p.
        /// </summary>
        private void TableMouseMove(object sender, MouseEventArgs e)
        {
            // As with the rectangle handler, a sender of another type leaves tb null, and both
            // branches dereference it.
            MyControls.Table tb = sender as MyControls.Table;
            if (e.Button == MouseButtons.Left)
            {
                switch (m_MousePointPosition)
                {
                    // Moves the table by e - p with the margin clamp on each axis. Like the
                    // rectangle drag, p stays fixed because the table moves along with the
                    // pointer.
                    case EnumMousePointPosition.MouseDrag:
                        if (tb.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Right + e.X - p.X > tb.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = tb.Location.X + (tb.Parent.Width + Convert.ToInt32(OffXY.XY) - tb.Right);
                        }
                        else
                        {
                            tb.Left = tb.Left + e.X - p.X;
                        }

                        if (tb.Top + e.Y - p.Y < - Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Bottom + e.Y - p.Y > tb.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = tb.Location.Y + (tb.Parent.Height + Convert.ToInt32(OffXY.XY) - tb.Bottom);
                        }
                        else
                        {
                            tb.Top = tb.Top + e.Y - p.Y;
                        }
                        // This is the only left-button case in either handler that changes the
                        // cursor. Hovering over the drag region shows Arrow, but once the drag
                        // runs the cursor becomes SizeAll.
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    // In bottom mode the table is moved, not made taller; Height is never changed
                    // in this handler.
                    case EnumMousePointPosition.MouseSizeBottom:
                        if (tb.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Right + e.X - p.X > tb.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = tb.Location.X + (tb.Parent.Width + Convert.ToInt32(OffXY.XY) - tb.Right);
                        }
                        else
                        {
                            tb.Left = tb.Left + e.X - p.X;
                        }

                        if (tb.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Bottom + e.Y - p.Y > tb.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = tb.Location.Y + (tb.Parent.Height + Convert.ToInt32(OffXY.XY) - tb.Bottom);
                        }
                        else
                        {
                            tb.Top = tb.Top + e.Y - p.Y;
                        }
                        break;
                    // Bottom-right mode is likewise a move with the same clamps, not a resize.
                    case EnumMousePointPosition.MouseSizeBottomRight:
                        if (tb.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Right + e.X - p.X > tb.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = tb.Location.X + (tb.Parent.Width + Convert.ToInt32(OffXY.XY) - tb.Right);
                        }
                        else
                        {
                            tb.Left = tb.Left + e.X - p.X;
                        }

                        if (tb.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Bottom + e.Y - p.Y > tb.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = tb.Location.Y + (tb.Parent.Height + Convert.ToInt32(OffXY.XY) - tb.Bottom);
                        }
                        else
                        {
                            tb.Top = tb.Top + e.Y - p.Y;
                        }
                        break;
                    // The one resize for tables: Width stays between tb.MinW and Parent.Width -
                    // MinW, measured from p1. Example: Width 300, p1.X 300 and e.X 290 give 290,
                    // provided MinW is at most 290.
                    case EnumMousePointPosition.MouseSizeRight:
                        if (tb.Width + e.X - p1.X < tb.MinW)
                        {
                            tb.Width = tb.MinW;
                        }
                        else if (tb.Width + e.X - p1.X > tb.Parent.Width - tb.MinW)
                        {
                            // Example: Parent.Width 600 and MinW 50 cap the width at 550,
                            // regardless of where the table's Left sits.
                            tb.Width = tb.Parent.Width - tb.MinW;
                        }
                        else
                        {
                            tb.Width = tb.Width + e.X - p1.X;
                        }
                        // p1 follows the pointer because the table's left edge stays put while its
                        // width changes. Each step must therefore be measured from the previous
                        // event, not from the point where the drag began.
                        p1.X = e.X;
                        p1.Y = e.Y;
                        break;
                    // The Top, Left, BottomLeft, TopRight and TopLeft modes also just move the
                    // table, exactly as in MouseDrag.
                    case EnumMousePointPosition.MouseSizeTop:
                        if (tb.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Right + e.X - p.X > tb.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = tb.Location.X + (tb.Parent.Width + Convert.ToInt32(OffXY.XY) - tb.Right);
                        }
                        else
                        {
                            tb.Left = tb.Left + e.X - p.X;
                        }

                        if (tb.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Bottom + e.Y - p.Y > tb.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = tb.Location.Y + (tb.Parent.Height + Convert.ToInt32(OffXY.XY) - tb.Bottom);
                        }
                        else
                        {
                            tb.Top = tb.Top + e.Y - p.Y;
                        }
                        break;

                    case EnumMousePointPosition.MouseSizeLeft:
                        if (tb.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Right + e.X - p.X > tb.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = tb.Location.X + (tb.Parent.Width + Convert.ToInt32(OffXY.XY) - tb.Right);
                        }
                        else
                        {
                            tb.Left = tb.Left + e.X - p.X;
                        }

                        if (tb.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Bottom + e.Y - p.Y > tb.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = tb.Location.Y + (tb.Parent.Height + Convert.ToInt32(OffXY.XY) - tb.Bottom);
                        }
                        else
                        {
                            tb.Top = tb.Top + e.Y - p.Y;
                        }
                        break;
                    case EnumMousePointPosition.MouseSizeBottomLeft:
                        if (tb.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Right + e.X - p.X > tb.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = tb.Location.X + (tb.Parent.Width + Convert.ToInt32(OffXY.XY) - tb.Right);
                        }
                        else
                        {
                            tb.Left = tb.Left + e.X - p.X;
                        }

                        if (tb.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Bottom + e.Y - p.Y > tb.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = tb.Location.Y + (tb.Parent.Height + Convert.ToInt32(OffXY.XY) - tb.Bottom);
                        }
                        else
                        {
                            tb.Top = tb.Top + e.Y - p.Y;
                        }
                        break;
                    case EnumMousePointPosition.MouseSizeTopRight:
                        if (tb.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Right + e.X - p.X > tb.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = tb.Location.X + (tb.Parent.Width + Convert.ToInt32(OffXY.XY) - tb.Right);
                        }
                        else
                        {
                            tb.Left = tb.Left + e.X - p.X;
                        }

                        if (tb.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Bottom + e.Y - p.Y > tb.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = tb.Location.Y + (tb.Parent.Height + Convert.ToInt32(OffXY.XY) - tb.Bottom);
                        }
                        else
                        {
                            tb.Top = tb.Top + e.Y - p.Y;
                        }
                        break;
                    case EnumMousePointPosition.MouseSizeTopLeft:
                        if (tb.Left + e.X - p.X < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Right + e.X - p.X > tb.Parent.Width + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Left = tb.Location.X + (tb.Parent.Width + Convert.ToInt32(OffXY.XY) - tb.Right);
                        }
                        else
                        {
                            tb.Left = tb.Left + e.X - p.X;
                        }

                        if (tb.Top + e.Y - p.Y < -Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = -Convert.ToInt32(OffXY.XY);
                        }
                        else if (tb.Bottom + e.Y - p.Y > tb.Parent.Height + Convert.ToInt32(OffXY.XY))
                        {
                            tb.Top = tb.Location.Y + (tb.Parent.Height + Convert.ToInt32(OffXY.XY) - tb.Bottom);
                        }
                        else
                        {
                            tb.Top = tb.Top + e.Y - p.Y;
                        }
                        break;
                }
            }
            else
            {
                // Hover path: recomputes the mode from the table's size so the next left-button
                // move uses it.
                m_MousePointPosition = this.MousePointPosition(tb.Size, e);
                // マウス・カーソルの表示スタイル変更
                switch (m_MousePointPosition)
                {
                    case EnumMousePointPosition.MouseSizeNone:
                        this.Cursor = System.Windows.Forms.Cursors.Arrow;
                        break;
                    // For tables the drag region shows Arrow while hovering. MouseSizeRight is the
                    // only mode with a directional cursor, and all remaining edge and corner modes
                    // show SizeAll, since in those modes the left-button branch only moves the
                    // table.
                    case EnumMousePointPosition.MouseDrag:
                        this.Cursor = System.Windows.Forms.Cursors.Arrow;
                        break;
                    case EnumMousePointPosition.MouseSizeBottom:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeTop:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeLeft:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeRight:
                        this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomLeft:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomRight:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeTopLeft:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeTopRight:
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        break;
                }
            }
        }
    }
}
