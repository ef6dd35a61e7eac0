/*
 * Extension methods for WinForms controls. They hide and re-show tab pages by detaching them from
 * and re-inserting them into the TabPages collection. They give null-safe first and last lookups
 * and sibling move checks for tree nodes, switch the protected DoubleBuffered property through
 * reflection, and capture a form's client area as a bitmap. The methods share no state. HideTab
 * and ShowTab work as a pair, because a hidden page is removed from the control and only comes
 * back when ShowTab inserts it again.
 */
using SYTAREX.UI.Misc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SYTAREX.UI
{
    public static class ControlExtenders
    {
        #region TabControl Extenders

        /// <summary>
        /// Hiding means removing the page from the collection, so the caller must keep the TabPage
        /// reference to show it later; nothing happens if the page is already absent.
        /// </summary>
        public static void HideTab(this TabControl parent, TabPage tab)
        {
            if (parent.TabPages.Contains(tab))
            {
                parent.TabPages.Remove(tab);
            }
        }

        /// <summary>
        /// The -999 default means append at the end. Other negative indexes count back from the
        /// end: with 5 pages, index -1 inserts at 4, just before the last page. Zero or positive
        /// inserts at that position. Nothing happens if the page is already present, so repeated
        /// calls never duplicate it.
        /// </summary>
        public static void ShowTab(this TabControl parent, TabPage tab, int index = -999)
        {
            if (!parent.TabPages.Contains(tab))
            {
                if (index == -999)
                {
                    parent.TabPages.Add(tab);
                }
                else if (index < 0)
                {
                    parent.TabPages.Insert(parent.TabPages.Count + index, tab);
                }
                else
                {
                    parent.TabPages.Insert(index, tab);
                }
            }
        }

        /// <summary>
        /// Returns null for an empty collection instead of indexing into it.
        /// </summary>
        public static TreeNode FirstNode(this TreeNodeCollection nodes)
        {
            if (nodes.Count == 0)
                return null;
            else
                return nodes[0];
        }

        /// <summary>
        /// Returns null for an empty collection; otherwise returns the element at Count - 1.
        /// </summary>
        public static TreeNode LastNode(this TreeNodeCollection nodes)
        {
            if (nodes.Count == 0)
                return null;
            else
                return nodes[nodes.Count - 1];
        }



        /// <summary>
        /// Checks siblings only, so the first child of a parent reports false even when the parent
        /// has siblings above it.
        /// </summary>
        public static bool CanMoveUp(this TreeNode node)
        {
            return node.PrevNode != null;
        }

        public static bool CanMoveDown(this TreeNode node)
        {
            return node.NextNode != null;
        }

        /// <summary>
        /// DoubleBuffered is not public on Control, so it is reached by reflection with NonPublic |
        /// Instance and set on the given instance.
        /// </summary>
        public static void MakeDoubleBuffered(this Control control, bool setting)
        {
            Type controlType = control.GetType();
            PropertyInfo pi = controlType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(control, setting, null);
        }


        #endregion

        #region VerticalTabControl Extenders

        /// <summary>
        /// Same hide rule as the TabControl overload, applied to this control's TabPages.
        /// </summary>
        public static void HideTab(this VerticalTabControl parent, TabPage tab)
        {
            if (parent.TabPages.Contains(tab))
            {
                parent.TabPages.Remove(tab);
            }
        }

        /// <summary>
        /// Same index rules as the TabControl overload: -999 appends, other negatives count back
        /// from the end, and an already present page is left alone.
        /// </summary>
        public static void ShowTab(this VerticalTabControl parent, TabPage tab, int index = -999)
        {
            if (!parent.TabPages.Contains(tab))
            {
                if (index == -999)
                {
                    parent.TabPages.Add(tab);
                }
                else if (index < 0)
                {
                    parent.TabPages.Insert(parent.TabPages.Count + index, tab);
                }
                else
                {
                    parent.TabPages.Insert(index, tab);
                }
            }
        }

        #endregion

        #region Form
        /// <summary>
        /// Renders the whole form, border and caption included, then crops out the client area. It
        /// assumes the left, right and bottom borders are equal. Example: a 816x639 form with an
        /// 800x600 client gives a border of (816-800)/2 = 8 and a source top of 639-600-8 = 31. The
        /// caller owns the returned bitmap.
        /// </summary>
        public static System.Drawing.Bitmap CopyFormClientArea(this Form form)
        {
            System.Drawing.Bitmap bmpForm = new System.Drawing.Bitmap(form.Width, form.Height);
            form.DrawToBitmap(bmpForm, new System.Drawing.Rectangle(0, 0, form.Width, form.Height));

            // Clamped to at least 1 because a Bitmap cannot have a zero width or height, for
            // example when the client size collapses to 0.
            int clientWidth = Math.Max(1, form.ClientSize.Width);
            int clientHeight = Math.Max(1, form.ClientSize.Height);

            System.Drawing.Bitmap bmpCopy = new System.Drawing.Bitmap(clientWidth, clientHeight);

            // the non-client area of the form is not included in the bitmap.
            int left = (bmpForm.Width - bmpCopy.Width) / 2;

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmpCopy))
            {
                System.Drawing.Rectangle srcRectangle = new System.Drawing.Rectangle(left, bmpForm.Height - bmpCopy.Height - left,
                    bmpCopy.Width, bmpCopy.Height);
                System.Drawing.Rectangle dstRectangle = new System.Drawing.Rectangle(0, 0,
                    bmpCopy.Width, bmpCopy.Height);

                // draw rather than use Bitmap.Clone(), because I want to copy from the bottom up, not top down.
                g.DrawImage(bmpForm, dstRectangle, srcRectangle, System.Drawing.GraphicsUnit.Pixel);
            }

            // The caller must dispose the returned bitmap.
            return bmpCopy;
        }
        #endregion

    }
}
