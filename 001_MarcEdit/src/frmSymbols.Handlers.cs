/*
 * Builds a clickable chart of byte values 0 to 255 and a list of mnemonics, and writes the chosen
 * entry into an owning editor. On Load, EditorText works out two strings per byte: the glyph the
 * label shows and the text stored in the label's Tag. Clicking a label or picking a list item goes
 * through SelectLabel, which keeps sSelected and lbSelected in step. Insert then copies sSelected
 * into objParent's MarcEditor. Only the Tag text is ever inserted, never the displayed glyph, so
 * display decorations such as the dotted circle never reach the editor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The MARC-8 (ALA) character chart: one label per byte value, and a list of the mnemonics
    /// that stand for characters the editor's text cannot show as themselves. Insert puts the
    /// chosen character into the calling editor at its caret.
    /// </summary>
    public partial class frmSymbols : System.Windows.Forms.Form
    {
        /// <summary>
        /// Disposed in Dispose when disposing is true. It stays null unless something assigns it,
        /// and the null check there covers that case.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the SpecialMnemonics strings. Choosing one replaces any label selection.
        /// </summary>
        private System.Windows.Forms.ListBox lstSymbols;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.ToolTip ToolTip1;
        private System.Windows.Forms.Button cmd_Insert;
        private System.Windows.Forms.Button cmdClose;
        /// <summary>
        /// The 256 chart labels are reached by name through CharLabel, not through these fields.
        /// Each one must be added to this.Controls directly under the exact name "_CharC_" plus its
        /// byte value, or the lookup in Form1_Load fails.
        /// </summary>
        private System.Windows.Forms.Label _CharC_0;
        private System.Windows.Forms.Label _CharC_1;
        private System.Windows.Forms.Label _CharC_2;
        private System.Windows.Forms.Label _CharC_3;
        private System.Windows.Forms.Label _CharC_4;
        private System.Windows.Forms.Label _CharC_5;
        private System.Windows.Forms.Label _CharC_6;
        private System.Windows.Forms.Label _CharC_7;
        private System.Windows.Forms.Label _CharC_8;
        private System.Windows.Forms.Label _CharC_9;
        private System.Windows.Forms.Label _CharC_10;
        private System.Windows.Forms.Label _CharC_11;
        private System.Windows.Forms.Label _CharC_12;
        private System.Windows.Forms.Label _CharC_13;
        private System.Windows.Forms.Label _CharC_14;
        private System.Windows.Forms.Label _CharC_15;
        private System.Windows.Forms.Label _CharC_16;
        private System.Windows.Forms.Label _CharC_17;
        private System.Windows.Forms.Label _CharC_18;
        private System.Windows.Forms.Label _CharC_19;
        private System.Windows.Forms.Label _CharC_20;
        private System.Windows.Forms.Label _CharC_21;
        private System.Windows.Forms.Label _CharC_22;
        private System.Windows.Forms.Label _CharC_23;
        private System.Windows.Forms.Label _CharC_24;
        private System.Windows.Forms.Label _CharC_25;
        private System.Windows.Forms.Label _CharC_26;
        private System.Windows.Forms.Label _CharC_27;
        private System.Windows.Forms.Label _CharC_28;
        private System.Windows.Forms.Label _CharC_29;
        private System.Windows.Forms.Label _CharC_30;
        private System.Windows.Forms.Label _CharC_31;
        private System.Windows.Forms.Label _CharC_32;
        private System.Windows.Forms.Label _CharC_33;
        private System.Windows.Forms.Label _CharC_34;
        private System.Windows.Forms.Label _CharC_35;
        private System.Windows.Forms.Label _CharC_36;
        private System.Windows.Forms.Label _CharC_37;
        private System.Windows.Forms.Label _CharC_38;
        private System.Windows.Forms.Label _CharC_39;
        private System.Windows.Forms.Label _CharC_40;
        private System.Windows.Forms.Label _CharC_41;
        private System.Windows.Forms.Label _CharC_42;
        private System.Windows.Forms.Label _CharC_43;
        private System.Windows.Forms.Label _CharC_44;
        private System.Windows.Forms.Label _CharC_45;
        private System.Windows.Forms.Label _CharC_46;
        private System.Windows.Forms.Label _CharC_47;
        private System.Windows.Forms.Label _CharC_48;
        private System.Windows.Forms.Label _CharC_49;
        private System.Windows.Forms.Label _CharC_50;
        private System.Windows.Forms.Label _CharC_51;
        private System.Windows.Forms.Label _CharC_52;
        private System.Windows.Forms.Label _CharC_53;
        private System.Windows.Forms.Label _CharC_54;
        private System.Windows.Forms.Label _CharC_55;
        private System.Windows.Forms.Label _CharC_56;
        private System.Windows.Forms.Label _CharC_57;
        private System.Windows.Forms.Label _CharC_58;
        private System.Windows.Forms.Label _CharC_59;
        private System.Windows.Forms.Label _CharC_60;
        private System.Windows.Forms.Label _CharC_61;
        private System.Windows.Forms.Label _CharC_62;
        private System.Windows.Forms.Label _CharC_63;
        private System.Windows.Forms.Label _CharC_64;
        private System.Windows.Forms.Label _CharC_65;
        private System.Windows.Forms.Label _CharC_66;
        private System.Windows.Forms.Label _CharC_67;
        private System.Windows.Forms.Label _CharC_68;
        private System.Windows.Forms.Label _CharC_69;
        private System.Windows.Forms.Label _CharC_70;
        private System.Windows.Forms.Label _CharC_71;
        private System.Windows.Forms.Label _CharC_72;
        private System.Windows.Forms.Label _CharC_73;
        private System.Windows.Forms.Label _CharC_74;
        private System.Windows.Forms.Label _CharC_75;
        private System.Windows.Forms.Label _CharC_76;
        private System.Windows.Forms.Label _CharC_77;
        private System.Windows.Forms.Label _CharC_78;
        private System.Windows.Forms.Label _CharC_79;
        private System.Windows.Forms.Label _CharC_80;
        private System.Windows.Forms.Label _CharC_81;
        private System.Windows.Forms.Label _CharC_82;
        private System.Windows.Forms.Label _CharC_83;
        private System.Windows.Forms.Label _CharC_84;
        private System.Windows.Forms.Label _CharC_85;
        private System.Windows.Forms.Label _CharC_86;
        private System.Windows.Forms.Label _CharC_87;
        private System.Windows.Forms.Label _CharC_88;
        private System.Windows.Forms.Label _CharC_89;
        private System.Windows.Forms.Label _CharC_90;
        private System.Windows.Forms.Label _CharC_91;
        private System.Windows.Forms.Label _CharC_92;
        private System.Windows.Forms.Label _CharC_93;
        private System.Windows.Forms.Label _CharC_94;
        private System.Windows.Forms.Label _CharC_95;
        private System.Windows.Forms.Label _CharC_96;
        private System.Windows.Forms.Label _CharC_97;
        private System.Windows.Forms.Label _CharC_98;
        private System.Windows.Forms.Label _CharC_99;
        private System.Windows.Forms.Label _CharC_100;
        private System.Windows.Forms.Label _CharC_101;
        private System.Windows.Forms.Label _CharC_102;
        private System.Windows.Forms.Label _CharC_103;
        private System.Windows.Forms.Label _CharC_104;
        private System.Windows.Forms.Label _CharC_105;
        private System.Windows.Forms.Label _CharC_106;
        private System.Windows.Forms.Label _CharC_107;
        private System.Windows.Forms.Label _CharC_108;
        private System.Windows.Forms.Label _CharC_109;
        private System.Windows.Forms.Label _CharC_110;
        private System.Windows.Forms.Label _CharC_111;
        private System.Windows.Forms.Label _CharC_112;
        private System.Windows.Forms.Label _CharC_113;
        private System.Windows.Forms.Label _CharC_114;
        private System.Windows.Forms.Label _CharC_115;
        private System.Windows.Forms.Label _CharC_116;
        private System.Windows.Forms.Label _CharC_117;
        private System.Windows.Forms.Label _CharC_118;
        private System.Windows.Forms.Label _CharC_119;
        private System.Windows.Forms.Label _CharC_120;
        private System.Windows.Forms.Label _CharC_121;
        private System.Windows.Forms.Label _CharC_122;
        private System.Windows.Forms.Label _CharC_123;
        private System.Windows.Forms.Label _CharC_124;
        private System.Windows.Forms.Label _CharC_125;
        private System.Windows.Forms.Label _CharC_126;
        private System.Windows.Forms.Label _CharC_127;
        private System.Windows.Forms.Label _CharC_128;
        private System.Windows.Forms.Label _CharC_129;
        private System.Windows.Forms.Label _CharC_130;
        private System.Windows.Forms.Label _CharC_131;
        private System.Windows.Forms.Label _CharC_132;
        private System.Windows.Forms.Label _CharC_133;
        private System.Windows.Forms.Label _CharC_134;
        private System.Windows.Forms.Label _CharC_135;
        private System.Windows.Forms.Label _CharC_136;
        private System.Windows.Forms.Label _CharC_137;
        private System.Windows.Forms.Label _CharC_138;
        private System.Windows.Forms.Label _CharC_139;
        private System.Windows.Forms.Label _CharC_140;
        private System.Windows.Forms.Label _CharC_141;
        private System.Windows.Forms.Label _CharC_142;
        private System.Windows.Forms.Label _CharC_143;
        private System.Windows.Forms.Label _CharC_144;
        private System.Windows.Forms.Label _CharC_145;
        private System.Windows.Forms.Label _CharC_146;
        private System.Windows.Forms.Label _CharC_147;
        private System.Windows.Forms.Label _CharC_148;
        private System.Windows.Forms.Label _CharC_149;
        private System.Windows.Forms.Label _CharC_150;
        private System.Windows.Forms.Label _CharC_151;
        private System.Windows.Forms.Label _CharC_152;
        private System.Windows.Forms.Label _CharC_153;
        private System.Windows.Forms.Label _CharC_154;
        private System.Windows.Forms.Label _CharC_155;
        private System.Windows.Forms.Label _CharC_156;
        private System.Windows.Forms.Label _CharC_157;
        private System.Windows.Forms.Label _CharC_158;
        private System.Windows.Forms.Label _CharC_159;
        private System.Windows.Forms.Label _CharC_160;
        private System.Windows.Forms.Label _CharC_161;
        private System.Windows.Forms.Label _CharC_162;
        private System.Windows.Forms.Label _CharC_163;
        private System.Windows.Forms.Label _CharC_164;
        private System.Windows.Forms.Label _CharC_165;
        private System.Windows.Forms.Label _CharC_166;
        private System.Windows.Forms.Label _CharC_167;
        private System.Windows.Forms.Label _CharC_168;
        private System.Windows.Forms.Label _CharC_169;
        private System.Windows.Forms.Label _CharC_170;
        private System.Windows.Forms.Label _CharC_171;
        private System.Windows.Forms.Label _CharC_172;
        private System.Windows.Forms.Label _CharC_173;
        private System.Windows.Forms.Label _CharC_174;
        private System.Windows.Forms.Label _CharC_175;
        private System.Windows.Forms.Label _CharC_176;
        private System.Windows.Forms.Label _CharC_177;
        private System.Windows.Forms.Label _CharC_178;
        private System.Windows.Forms.Label _CharC_179;
        private System.Windows.Forms.Label _CharC_180;
        private System.Windows.Forms.Label _CharC_181;
        private System.Windows.Forms.Label _CharC_182;
        private System.Windows.Forms.Label _CharC_183;
        private System.Windows.Forms.Label _CharC_184;
        private System.Windows.Forms.Label _CharC_185;
        private System.Windows.Forms.Label _CharC_186;
        private System.Windows.Forms.Label _CharC_187;
        private System.Windows.Forms.Label _CharC_188;
        private System.Windows.Forms.Label _CharC_189;
        private System.Windows.Forms.Label _CharC_190;
        private System.Windows.Forms.Label _CharC_191;
        private System.Windows.Forms.Label _CharC_192;
        private System.Windows.Forms.Label _CharC_193;
        private System.Windows.Forms.Label _CharC_194;
        private System.Windows.Forms.Label _CharC_195;
        private System.Windows.Forms.Label _CharC_196;
        private System.Windows.Forms.Label _CharC_197;
        private System.Windows.Forms.Label _CharC_198;
        private System.Windows.Forms.Label _CharC_199;
        private System.Windows.Forms.Label _CharC_200;
        private System.Windows.Forms.Label _CharC_201;
        private System.Windows.Forms.Label _CharC_202;
        private System.Windows.Forms.Label _CharC_203;
        private System.Windows.Forms.Label _CharC_204;
        private System.Windows.Forms.Label _CharC_205;
        private System.Windows.Forms.Label _CharC_206;
        private System.Windows.Forms.Label _CharC_207;
        private System.Windows.Forms.Label _CharC_208;
        private System.Windows.Forms.Label _CharC_209;
        private System.Windows.Forms.Label _CharC_210;
        private System.Windows.Forms.Label _CharC_211;
        private System.Windows.Forms.Label _CharC_212;
        private System.Windows.Forms.Label _CharC_213;
        private System.Windows.Forms.Label _CharC_214;
        private System.Windows.Forms.Label _CharC_215;
        private System.Windows.Forms.Label _CharC_216;
        private System.Windows.Forms.Label _CharC_217;
        private System.Windows.Forms.Label _CharC_218;
        private System.Windows.Forms.Label _CharC_219;
        private System.Windows.Forms.Label _CharC_220;
        private System.Windows.Forms.Label _CharC_221;
        private System.Windows.Forms.Label _CharC_222;
        private System.Windows.Forms.Label _CharC_223;
        private System.Windows.Forms.Label _CharC_224;
        private System.Windows.Forms.Label _CharC_225;
        private System.Windows.Forms.Label _CharC_226;
        private System.Windows.Forms.Label _CharC_227;
        private System.Windows.Forms.Label _CharC_228;
        private System.Windows.Forms.Label _CharC_229;
        private System.Windows.Forms.Label _CharC_230;
        private System.Windows.Forms.Label _CharC_231;
        private System.Windows.Forms.Label _CharC_232;
        private System.Windows.Forms.Label _CharC_233;
        private System.Windows.Forms.Label _CharC_234;
        private System.Windows.Forms.Label _CharC_235;
        private System.Windows.Forms.Label _CharC_236;
        private System.Windows.Forms.Label _CharC_237;
        private System.Windows.Forms.Label _CharC_238;
        private System.Windows.Forms.Label _CharC_239;
        private System.Windows.Forms.Label _CharC_240;
        private System.Windows.Forms.Label _CharC_241;
        private System.Windows.Forms.Label _CharC_242;
        private System.Windows.Forms.Label _CharC_243;
        private System.Windows.Forms.Label _CharC_244;
        private System.Windows.Forms.Label _CharC_245;
        private System.Windows.Forms.Label _CharC_246;
        private System.Windows.Forms.Label _CharC_247;
        private System.Windows.Forms.Label _CharC_248;
        private System.Windows.Forms.Label _CharC_249;
        private System.Windows.Forms.Label _CharC_250;
        private System.Windows.Forms.Label _CharC_251;
        private System.Windows.Forms.Label _CharC_252;
        private System.Windows.Forms.Label _CharC_253;
        private System.Windows.Forms.Label _CharC_254;
        private System.Windows.Forms.Label _CharC_255;

        /// <summary>
        /// The editor that Insert writes into. It is null until the caller assigns it, and while it
        /// is null Insert does nothing.
        /// </summary>
        internal meEditor objParent;

        // What Insert puts into the editor, and the label showing it.
        private string sSelected = "";
        /// <summary>
        /// The highlighted chart label, or null when the selection came from the list or nothing is
        /// selected. Whenever it is not null, sSelected equals its Tag.
        /// </summary>
        private Label lbSelected = null;

        // The mnemonics for the MARC-8 bytes that are markup in the editor's text or have no glyph.
        private static readonly string[] SpecialMnemonics = { "{esc}", "{dollar}", "{bsol}", "{lcub}", "{rcub}", "{joiner}", "{nonjoin}" };

        /// <summary>
        /// The controls must exist before Form1_Load looks them up by name. Load runs after this
        /// constructor.
        /// </summary>
        public frmSymbols()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Only disposes components on an explicit Dispose, not when called from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Looks the label up by its Name in the form's top-level Controls. A byte with no matching
        /// label gives null, and a control with that name that is not a Label causes a cast
        /// failure.
        /// </summary>
        private Label CharLabel(int n)
        {
            return (Label)this.Controls["_CharC_" + n.ToString()];
        }

        /// <summary>
        /// Byte n of the chart as the editor writes it: printable ASCII as itself, a defined MARC-8
        /// character (0xA1 to 0xFE) as its hexadecimal mnemonic, which the engine turns into
        /// MARC-8 or UTF-8 as the file needs; anything else as nothing.
        /// </summary>
        private static string EditorText(int n, out string glyph)
        {
            // Every path leaves glyph set, so callers can test glyph.Length without a null check.
            glyph = "";
            // Covers 0x20 to 0x7E. For example, n = 0x41 returns "A" as both the glyph and the
            // editor text.
            if (n >= 0x20 && n < 0x7F)
            {
                glyph = ((char)n).ToString();
                return glyph;
            }
            // Rejects control bytes, 0x7F, 0x80 to 0xA0 and 0xFF. Their labels show nothing and
            // cannot be selected.
            if (n < 0xA1 || n > 0xFE)
                return "";
            // Decodes the single byte only to find out whether it has a character and what to
            // display. The displayed text is never what gets inserted.
            glyph = marc82utf8.MARC8Decoder.Decode(new byte[] { (byte)n });
            // An empty result or U+FFFD, the Unicode replacement character, means the decoder had
            // no mapping for the byte. Such a byte is then treated like an out-of-range one.
            if (string.IsNullOrEmpty(glyph) || glyph == "\uFFFD")
            {
                glyph = "";
                return "";
            }
            // X2 gives two uppercase hex digits. For example, n = 0xE1 yields "{E1}", while the
            // label shows the decoded character.
            return "{" + n.ToString("X2") + "}";
        }

        /// <summary>
        /// Runs once when the form loads and overwrites whatever text and font the designer gave
        /// each label.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // A single Font object is shared by all 256 labels and the list box, not one per
            // control.
            Font chart = new Font(FontFamily.GenericSansSerif, 12F);
            for (int n = 0; n < 256; n++)
            {
                // If any byte 0 to 255 has no label, l is null and the next property assignment
                // throws.
                Label l = CharLabel(n);
                string glyph;
                // text is what Insert will write, and glyph is only for display.
                string text = EditorText(n, out glyph);
                // Combining marks are shown on a dotted circle.
                if (glyph.Length > 0 && char.GetUnicodeCategory(glyph[0]) == System.Globalization.UnicodeCategory.NonSpacingMark)
                    glyph = "\u25CC" + glyph;
                // Replaces the per-label font set at design time, so the chart is drawn in the
                // generic sans-serif family.
                l.Font = chart;
                // Labels for bytes with no character end up blank.
                l.Text = glyph;
                // SelectLabel reads the selection back from the Tag. An empty Tag marks a byte
                // that cannot be chosen.
                l.Tag = text;
                // Only selectable bytes get a tooltip, showing the exact text that Insert would
                // write.
                if (text.Length > 0)
                    ToolTip1.SetToolTip(l, text);
                // 211 and 230 are wired in the designer.
                if (n != 211 && n != 230)
                    l.Click += CharC_Click;
            }
            // The list uses the same font as the chart so the mnemonics match its size.
            lstSymbols.Font = chart;
            lstSymbols.Items.Clear();
            // Clearing first means a repeated Load does not duplicate the entries.
            lstSymbols.Items.AddRange(SpecialMnemonics);
            // Called after every label's text and font are final.
            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// This is the single place where chart selection state changes, so the highlight and
        /// sSelected always move together.
        /// </summary>
        private void SelectLabel(Label l)
        {
            // Restores the previous label's background before anything else. Even a rejected click
            // therefore removes the old highlight.
            if (lbSelected != null)
                lbSelected.BackColor = SystemColors.Control;
            // Both fields are reset before validating, so a null label or one with an empty Tag
            // leaves nothing selected. For example, clicking the label for byte 0x10 clears the
            // selection, and Insert then asks the user to choose.
            lbSelected = null;
            sSelected = "";
            // Passing null is the intended way to clear only the chart selection, as the list
            // handler does.
            if (l == null || l.Tag == null || ((string)l.Tag).Length == 0)
                return;
            // The label is remembered so the next selection can restore its background.
            lbSelected = l;
            lbSelected.BackColor = SystemColors.Highlight;
            // The Tag holds the editor text set in Form1_Load, such as "A" or "{E1}".
            sSelected = (string)l.Tag;
        }

        /// <summary>
        /// Shared Click handler attached in Form1_Load to every label except 211 and 230.
        /// </summary>
        private void CharC_Click(object sender, EventArgs e)
        {
            SelectLabel((Label)sender);
        }

        /// <summary>
        /// Does the same as CharC_Click, for the label whose Click handler is attached separately.
        /// </summary>
        private void _CharC_211_Click(object sender, EventArgs e)
        {
            SelectLabel((Label)sender);
        }

        /// <summary>
        /// Does the same as CharC_Click, for the other separately attached label.
        /// </summary>
        private void _CharC_230_Click(object sender, EventArgs e)
        {
            SelectLabel((Label)sender);
        }

        /// <summary>
        /// Choosing a list entry takes over from any chart selection.
        /// </summary>
        private void lstSymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the list selection is cleared, and that case must not touch
            // sSelected.
            if (lstSymbols.SelectedIndex < 0)
                return;
            // Clears the label highlight and empties sSelected. The next line then sets sSelected
            // to the mnemonic.
            SelectLabel(null);
            // Inserted as it stands, for example "{dollar}", without being checked against
            // EditorText.
            sSelected = lstSymbols.SelectedItem.ToString();
        }

        /// <summary>
        /// The selection is kept after inserting, so pressing Insert again writes the same text
        /// again.
        /// </summary>
        private void cmd_Insert_Click(object sender, EventArgs e)
        {
            // This check comes before the owner check, so the user is told to pick something even
            // when there is no editor.
            if (sSelected.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Select a character first.");
                return;
            }
            // With no owning editor, the click is ignored and no message is shown.
            if (objParent == null)
                return;
            // Writes the text through MarcEditor's SelectedText, so where it lands depends on that
            // editor's current selection or caret.
            objParent.MarcEditor.SelectedText = sSelected;
            // Returns focus to the editor so the user can keep typing at the inserted text.
            objParent.MarcEditor.Focus();
        }

        /// <summary>
        /// Closes the form without inserting anything. It does not clear objParent or the current
        /// selection.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
