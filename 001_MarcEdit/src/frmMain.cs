/*
 * Fills the four user-defined shortcut slots on the main form's start window, each made of a
 * picture box paired with a link label. SetStartButtons reads one settings string per slot from
 * the XML settings file and splits it into a function key and a caption. It then shows the
 * matching icon and caption, and writes the key into UserDefinedFunctions and into each control's
 * Tag. When no slot has a setting, or any step throws, SetDefaultStartPage fills all four slots
 * with a fixed set of functions instead. Dispose follows the usual Windows Forms pattern of
 * freeing the designer's component container before the base form.
 */
using System;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Settings are looked up in the "startwindow" section under the keys UserDefined1 to
        /// UserDefined4, with an empty string passed as the default value.
        /// </summary>
        private void SetStartButtons()
        {
            // Index i of button holds the setting named UserDefined(i+1); it does not decide which
            // slot shows it, because pc below can lag behind i.
            string[] button = new string[4];

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1", "", ref button[0]);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined2", "", ref button[1]);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined3", "", ref button[2]);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined4", "", ref button[3]);

            // p and l hold the same control objects the fields refer to, so every change made
            // through them in the loop lands directly on the form's controls.
            PictureBox[] p = new PictureBox[4];
            LinkLabel[] l = new LinkLabel[4];

            p[0] = pictUserDefined1;
            p[1] = pictUserDefined2;
            p[2] = pictUserDefined3;
            p[3] = pictUserDefined4;

            l[0] = lnkUserDefined1;
            l[1] = lnkUserDefined2;
            l[2] = lnkUserDefined3;
            l[3] = lnkUserDefined4;

            try
            {
                bool Defaults = false;
                // pc is the next slot to fill. It advances only on a recognised key or an empty
                // entry, at most once per pass, so it never exceeds i and stays within 0 to 3.
                int pc = 0;

                for (int i = 0; i < button.Length; i++)
                {
                    // An entry that is null, empty or only whitespace counts as empty, and its
                    // slot is hidden in the else branch.
                    if (button[i] != null && button[i].Trim().Length > 0)
                    {
                        // Any non-empty entry sets this, even one with an unrecognised key, so the
                        // default layout is used only when all four settings are empty.
                        Defaults = true;
                        // A value has the form key, tab, caption. For example, "z3950\tZ39.50
                        // Client" gives s[0] = "z3950" and s[1] = "Z39.50 Client", and any text
                        // after a second tab is ignored. Without a tab, s has one element, so
                        // reading s[1] in a case below throws and control passes to the catch.
                        string[] s = button[i].Split("\t".ToCharArray());
                        // The key is stored with the casing it has in the settings; only the
                        // switch compares it in lower case.
                        UserDefinedFunctions[pc] = s[0];
                        l[pc].AutoSize = true;
                        
                        // Matching is done on the lowercased key, so "Z3950" and "z3950" both
                        // match. The cases differ only in the icon; each one sets both Tags to the
                        // key, uses the caption as the link text and the picture's accessible
                        // name, and makes both controls visible.
                        switch (s[0].ToLower())
                        {
                            case "delimiter":
                                p[pc].Image = MarcEdit.Properties.Resources.fw_convert2_icon;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "openrefine":
                                p[pc].Image = MarcEdit.Properties.Resources.open_refine;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "explorer":
                                p[pc].Image = MarcEdit.Properties.Resources.database;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "harvester":
                                p[pc].Image = MarcEdit.Properties.Resources.oai_harvester_new;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "z3950":
                                p[pc].Image = MarcEdit.Properties.Resources.z3950_new;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "join":
                                p[pc].Image = MarcEdit.Properties.Resources.marcjoin;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "split":
                                p[pc].Image = MarcEdit.Properties.Resources.marcsplit;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "merge":
                                p[pc].Image = MarcEdit.Properties.Resources.marcmerge;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "rda":
                                p[pc].Image = MarcEdit.Properties.Resources.rda_helper_new;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "validator":
                                p[pc].Image = MarcEdit.Properties.Resources.validator_new;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "exporttab":
                                p[pc].Image = MarcEdit.Properties.Resources.marcedit_tabdelimited;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "callnum":
                                p[pc].Image = MarcEdit.Properties.Resources.callnum_new;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "batchprocess":
                                p[pc].Image = MarcEdit.Properties.Resources.marcedit_icons_fullscreen_batchprocess_doc;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "clustering":
                                p[pc].Image = MarcEdit.Properties.Resources.clustering;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            case "xmleditor":
                                p[pc].Image = MarcEdit.Properties.Resources.xml_icon;
                                p[pc].Tag = s[0];
                                l[pc].Text = s[1];
                                l[pc].Tag = s[0];
                                p[pc].AccessibleName = l[pc].Text;
                                p[pc].Visible = true;
                                l[pc].Visible = true;
                                pc++;
                                break;
                            // An unknown key leaves pc unchanged, so the next entry fills the same
                            // slot. Trace for entries "join\tJoin", "", "foo\tX", "split\tSplit":
                            // slot 0 becomes join and slot 1 is hidden. Then "foo" writes
                            // UserDefinedFunctions[2] = "foo", and split overwrites slot 2. Slot 3
                            // is left as it was.
                            default:
                                break;                        
                        }
                    }
                    else
                    {
                        // An empty entry clears the slot's image, tags and accessible name and
                        // hides both controls, so a slot removed from the settings disappears on
                        // the next call.
                        p[pc].Image = null;
                        p[pc].Tag = "";
                        p[pc].Visible = false;
                        p[pc].AccessibleName = "";
                        l[pc].Tag = "";
                        l[pc].Visible = false; 
                        pc++;
                    }
                }

                // This branch runs when at least one entry was non-empty; the loop has already
                // updated the controls through p and l.
                if (Defaults == true)
                {
                    pictUserDefined1 = p[0];
                    lnkUserDefined1 = l[0];
                    pictUserDefined2 = p[1];
                    lnkUserDefined2 = l[1];
                    pictUserDefined3 = p[2];
                    lnkUserDefined3 = l[2];
                    pictUserDefined4 = p[3];
                    lnkUserDefined4 = l[3];

                }
                else
                    SetDefaultStartPage();
            }
            catch (Exception e)
            {
                // Any exception, such as a value without a tab, is logged with its full text.
                // SetDefaultStartPage then overwrites all four slots, including those the loop had
                // already filled.
                cglobal.mglobal.LogError("Setting Application Buttons: \n" + e.ToString());
                SetDefaultStartPage();                  
            }
            // Invalidate(true) repaints the panel and all its child controls, so changed images,
            // captions and visibility appear. It runs after both the normal and the exception
            // path.
            tableLayoutPanel1.Invalidate(true);
        }


        private void CenterLinkBox(LinkLabel linkLabel, PictureBox pictureBox)
        {

        }

        /// <summary>
        /// Fixed fallback layout used when nothing is configured or reading the configuration
        /// failed. Keys are written here in capitalised form, while the loop stores whatever casing
        /// the settings hold.
        /// </summary>
        private void SetDefaultStartPage()
        {
            UserDefinedFunctions[0] = "Delimiter";
            UserDefinedFunctions[1] = "Explorer";
            UserDefinedFunctions[2] = "Harvester";
            UserDefinedFunctions[3] = "Z3950";
            
            ////Set up Delimiter function
            pictUserDefined1.Image = MarcEdit.Properties.Resources.fw_convert2_icon;
            // Picture and link share the same key in Tag, so either control identifies the same
            // function as UserDefinedFunctions[0].
            pictUserDefined1.Tag = UserDefinedFunctions[0];
            pictUserDefined1.Visible = true;
            lnkUserDefined1.Text = "Export Tab Delimited Text";
            lnkUserDefined1.Tag = UserDefinedFunctions[0];
            lnkUserDefined1.Visible = true;

            ////Set up Marc Explorer function
            pictUserDefined2.Image = MarcEdit.Properties.Resources.database;
            // Second slot: the explorer key, with the database icon and its caption.
            pictUserDefined2.Tag = UserDefinedFunctions[1];
            pictUserDefined2.Visible = true;
            lnkUserDefined2.Text = "MARC SQL Explorer";
            lnkUserDefined2.Tag = UserDefinedFunctions[1];
            lnkUserDefined2.Visible = true;

            ////Set up OAI Harvester function
            pictUserDefined3.Image = MarcEdit.Properties.Resources.oai_harvester_new;
            // Third slot: the harvester key, with the OAI harvester icon.
            pictUserDefined3.Tag = UserDefinedFunctions[2];
            pictUserDefined3.Visible = true;
            lnkUserDefined3.Text = "Harvest OAI Records";
            lnkUserDefined3.Tag = UserDefinedFunctions[2];
            lnkUserDefined3.Visible = true;

            ////Set up Z39.50/SRU function
            pictUserDefined4.Image = MarcEdit.Properties.Resources.z3950_new;
            // Fourth slot: the Z39.50 key, whose caption also names SRU.
            pictUserDefined4.Tag = UserDefinedFunctions[3];
            pictUserDefined4.Visible = true;
            lnkUserDefined4.Text = "Z39.50/SRU Client";
            lnkUserDefined4.Tag = UserDefinedFunctions[3];
            lnkUserDefined4.Visible = true;
        }
        /// <summary>
        /// Standard Windows Forms disposal override; components is the container the designer uses
        /// for non-visual components on the form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true only on an explicit Dispose call. From the finalizer, other
            // managed objects may already be finalized, so they are not touched.
            if( disposing )
            {
                // components stays null when the designer added no container-owned components,
                // hence the check.
                if( components != null )
                    components.Dispose();
            }
            // The base call always runs, whatever disposing is, so the form releases its window
            // handle and its own resources.
            base.Dispose( disposing );
        }
    }
}
