/*
 * Switches a form's UI language at run time by setting thread cultures and reapplying the form's
 * compiled resources. AjustaCultura reloads only the title and direct child controls, while
 * ChangeCulture walks the whole control tree, including menu and toolbar items, and applies the
 * form's own resources last.
 */
using System.ComponentModel;

using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Resources;

namespace appConnection_ralleTor.Architecture
{
    class ClassLanguages
    {
        private static void AlteraThreadIdioma(string culture)
        {
            // An unknown culture name throws here, before any culture or text has changed.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture, true);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture, true);
        }
        /// <summary>
        /// Only the form's direct children are visited, so controls nested in panels keep their
        /// previous text.
        /// </summary>
        private static void AlteraCultura(Form frm, ComponentResourceManager resx)
        {
            // altera o título do form (utliza o this.Text)
            frm.Text = resx.GetObject("$this.Text", Thread.CurrentThread.CurrentCulture).ToString();

            // percorre os controles alterando Texto / ToolTip etc (Menus não são controles!)
            foreach (Control ctrl in frm.Controls)
                resx.ApplyResources(ctrl, ctrl.Name, Thread.CurrentThread.CurrentCulture);
        }
        public static void AjustaCultura(Form frm, string culture)
        {
            AlteraThreadIdioma(culture);
            ComponentResourceManager resx = new ComponentResourceManager(frm.GetType());
            AlteraCultura(frm, resx);
        }
        public static string RetornaMensagem(string NomeMensagem)
        {
            return "";
        }
        public void ChangeCulture(Form frm, string cultureCode) // "en-US"
        {
            // GetCultureInfo throws for an unknown name. Only the UI culture changes, so number
            // and date formatting stay as before.
            CultureInfo cinfo = CultureInfo.GetCultureInfo(cultureCode);
            Thread.CurrentThread.CurrentUICulture = cinfo;

            ComponentResourceManager res = new ComponentResourceManager(frm.GetType());
            ApplyResourceToControl(res, frm, cinfo);
            res.ApplyResources(frm, "$this", cinfo);
        }
        private static void ApplyResourceToControl(ComponentResourceManager res,  Control control, CultureInfo lang)
        {
            // The type checks are exact, so classes derived from MenuStrip or ToolStrip get no
            // item localization.
            if (control.GetType() == typeof(MenuStrip))
            {
                MenuStrip m_MenuStrip = (MenuStrip)control;
                ApplyResourceToToolStripItemCollection(m_MenuStrip.Items, res, lang);
            }
            if (control.GetType() == typeof(ToolStrip))
            {
                ToolStrip m_ToolStrip = (ToolStrip)control;
                ApplyResourceToToolStripButtonItemCollection(m_ToolStrip.Items, res, lang);
            }
            foreach (Control c in control.Controls)
            {
                ApplyResourceToControl(res, c, lang);
                res.ApplyResources(c, c.Name, lang);
            }
            res.ApplyResources(control, control.Name, lang);
        }
        private static void ApplyResourceToToolStripItemCollection(ToolStripItemCollection col, ComponentResourceManager res, CultureInfo lang)
        {
            for (int ctr = 0; ctr <= col.Count - 1; ctr++)
            {
                // Separators are skipped, and menu items recurse into their drop-downs, so
                // submenus at any depth are covered.
                if (col[ctr].GetType() == typeof(ToolStripSeparator))
                {
                }
                else
                {
                    ToolStripItem c = col[ctr];
                    if (c.GetType() == typeof(ToolStripMenuItem))
                    {
                        ToolStripMenuItem m_ToolStripMenuItem = (ToolStripMenuItem)c;
                        ApplyResourceToToolStripItemCollection(m_ToolStripMenuItem.DropDownItems, res, lang);
                    }
                    res.ApplyResources(c, c.Name, lang);
                }
            }
        }
        /// <summary>
        /// Drop-downs are not descended into, so only top-level toolbar items are localized.
        /// </summary>
        private static void ApplyResourceToToolStripButtonItemCollection(ToolStripItemCollection col, ComponentResourceManager res, CultureInfo lang)
        {
            for (int ctr = 0; ctr <= col.Count - 1; ctr++)
            {
                if (col[ctr].GetType() == typeof(ToolStripSeparator))
                {
                }
                else
                {
                    ToolStripItem c = col[ctr];
                    res.ApplyResources(c, c.Name, lang);
                }
            }
        }
    }
}
