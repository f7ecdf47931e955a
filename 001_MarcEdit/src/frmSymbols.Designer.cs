namespace MarcEdit 
{
    public partial class frmSymbols : System.Windows.Forms.Form
    {
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstSymbols = new System.Windows.Forms.ListBox();
            this.Label1 = new System.Windows.Forms.Label();
            this._CharC_0 = new System.Windows.Forms.Label();
            this._CharC_1 = new System.Windows.Forms.Label();
            this._CharC_2 = new System.Windows.Forms.Label();
            this._CharC_3 = new System.Windows.Forms.Label();
            this._CharC_4 = new System.Windows.Forms.Label();
            this._CharC_5 = new System.Windows.Forms.Label();
            this._CharC_6 = new System.Windows.Forms.Label();
            this._CharC_7 = new System.Windows.Forms.Label();
            this._CharC_8 = new System.Windows.Forms.Label();
            this._CharC_9 = new System.Windows.Forms.Label();
            this._CharC_10 = new System.Windows.Forms.Label();
            this._CharC_11 = new System.Windows.Forms.Label();
            this._CharC_12 = new System.Windows.Forms.Label();
            this._CharC_13 = new System.Windows.Forms.Label();
            this._CharC_14 = new System.Windows.Forms.Label();
            this._CharC_15 = new System.Windows.Forms.Label();
            this._CharC_16 = new System.Windows.Forms.Label();
            this._CharC_17 = new System.Windows.Forms.Label();
            this._CharC_18 = new System.Windows.Forms.Label();
            this._CharC_19 = new System.Windows.Forms.Label();
            this._CharC_20 = new System.Windows.Forms.Label();
            this._CharC_21 = new System.Windows.Forms.Label();
            this._CharC_22 = new System.Windows.Forms.Label();
            this._CharC_23 = new System.Windows.Forms.Label();
            this._CharC_24 = new System.Windows.Forms.Label();
            this._CharC_25 = new System.Windows.Forms.Label();
            this._CharC_26 = new System.Windows.Forms.Label();
            this._CharC_27 = new System.Windows.Forms.Label();
            this._CharC_28 = new System.Windows.Forms.Label();
            this._CharC_29 = new System.Windows.Forms.Label();
            this._CharC_30 = new System.Windows.Forms.Label();
            this._CharC_31 = new System.Windows.Forms.Label();
            this._CharC_32 = new System.Windows.Forms.Label();
            this._CharC_33 = new System.Windows.Forms.Label();
            this._CharC_34 = new System.Windows.Forms.Label();
            this._CharC_35 = new System.Windows.Forms.Label();
            this._CharC_36 = new System.Windows.Forms.Label();
            this._CharC_37 = new System.Windows.Forms.Label();
            this._CharC_38 = new System.Windows.Forms.Label();
            this._CharC_39 = new System.Windows.Forms.Label();
            this._CharC_40 = new System.Windows.Forms.Label();
            this._CharC_41 = new System.Windows.Forms.Label();
            this._CharC_42 = new System.Windows.Forms.Label();
            this._CharC_43 = new System.Windows.Forms.Label();
            this._CharC_44 = new System.Windows.Forms.Label();
            this._CharC_45 = new System.Windows.Forms.Label();
            this._CharC_46 = new System.Windows.Forms.Label();
            this._CharC_47 = new System.Windows.Forms.Label();
            this._CharC_48 = new System.Windows.Forms.Label();
            this._CharC_49 = new System.Windows.Forms.Label();
            this._CharC_50 = new System.Windows.Forms.Label();
            this._CharC_51 = new System.Windows.Forms.Label();
            this._CharC_52 = new System.Windows.Forms.Label();
            this._CharC_53 = new System.Windows.Forms.Label();
            this._CharC_54 = new System.Windows.Forms.Label();
            this._CharC_55 = new System.Windows.Forms.Label();
            this._CharC_56 = new System.Windows.Forms.Label();
            this._CharC_57 = new System.Windows.Forms.Label();
            this._CharC_58 = new System.Windows.Forms.Label();
            this._CharC_59 = new System.Windows.Forms.Label();
            this._CharC_60 = new System.Windows.Forms.Label();
            this._CharC_61 = new System.Windows.Forms.Label();
            this._CharC_62 = new System.Windows.Forms.Label();
            this._CharC_63 = new System.Windows.Forms.Label();
            this._CharC_64 = new System.Windows.Forms.Label();
            this._CharC_65 = new System.Windows.Forms.Label();
            this._CharC_66 = new System.Windows.Forms.Label();
            this._CharC_67 = new System.Windows.Forms.Label();
            this._CharC_68 = new System.Windows.Forms.Label();
            this._CharC_69 = new System.Windows.Forms.Label();
            this._CharC_70 = new System.Windows.Forms.Label();
            this._CharC_71 = new System.Windows.Forms.Label();
            this._CharC_72 = new System.Windows.Forms.Label();
            this._CharC_73 = new System.Windows.Forms.Label();
            this._CharC_74 = new System.Windows.Forms.Label();
            this._CharC_75 = new System.Windows.Forms.Label();
            this._CharC_76 = new System.Windows.Forms.Label();
            this._CharC_77 = new System.Windows.Forms.Label();
            this._CharC_78 = new System.Windows.Forms.Label();
            this._CharC_79 = new System.Windows.Forms.Label();
            this._CharC_80 = new System.Windows.Forms.Label();
            this._CharC_81 = new System.Windows.Forms.Label();
            this._CharC_82 = new System.Windows.Forms.Label();
            this._CharC_83 = new System.Windows.Forms.Label();
            this._CharC_84 = new System.Windows.Forms.Label();
            this._CharC_85 = new System.Windows.Forms.Label();
            this._CharC_86 = new System.Windows.Forms.Label();
            this._CharC_87 = new System.Windows.Forms.Label();
            this._CharC_88 = new System.Windows.Forms.Label();
            this._CharC_89 = new System.Windows.Forms.Label();
            this._CharC_90 = new System.Windows.Forms.Label();
            this._CharC_91 = new System.Windows.Forms.Label();
            this._CharC_92 = new System.Windows.Forms.Label();
            this._CharC_93 = new System.Windows.Forms.Label();
            this._CharC_94 = new System.Windows.Forms.Label();
            this._CharC_95 = new System.Windows.Forms.Label();
            this._CharC_96 = new System.Windows.Forms.Label();
            this._CharC_97 = new System.Windows.Forms.Label();
            this._CharC_98 = new System.Windows.Forms.Label();
            this._CharC_99 = new System.Windows.Forms.Label();
            this._CharC_100 = new System.Windows.Forms.Label();
            this._CharC_101 = new System.Windows.Forms.Label();
            this._CharC_102 = new System.Windows.Forms.Label();
            this._CharC_103 = new System.Windows.Forms.Label();
            this._CharC_104 = new System.Windows.Forms.Label();
            this._CharC_105 = new System.Windows.Forms.Label();
            this._CharC_106 = new System.Windows.Forms.Label();
            this._CharC_107 = new System.Windows.Forms.Label();
            this._CharC_108 = new System.Windows.Forms.Label();
            this._CharC_109 = new System.Windows.Forms.Label();
            this._CharC_110 = new System.Windows.Forms.Label();
            this._CharC_111 = new System.Windows.Forms.Label();
            this._CharC_112 = new System.Windows.Forms.Label();
            this._CharC_113 = new System.Windows.Forms.Label();
            this._CharC_114 = new System.Windows.Forms.Label();
            this._CharC_115 = new System.Windows.Forms.Label();
            this._CharC_116 = new System.Windows.Forms.Label();
            this._CharC_117 = new System.Windows.Forms.Label();
            this._CharC_118 = new System.Windows.Forms.Label();
            this._CharC_119 = new System.Windows.Forms.Label();
            this._CharC_120 = new System.Windows.Forms.Label();
            this._CharC_121 = new System.Windows.Forms.Label();
            this._CharC_122 = new System.Windows.Forms.Label();
            this._CharC_123 = new System.Windows.Forms.Label();
            this._CharC_124 = new System.Windows.Forms.Label();
            this._CharC_125 = new System.Windows.Forms.Label();
            this._CharC_126 = new System.Windows.Forms.Label();
            this._CharC_127 = new System.Windows.Forms.Label();
            this._CharC_128 = new System.Windows.Forms.Label();
            this._CharC_129 = new System.Windows.Forms.Label();
            this._CharC_130 = new System.Windows.Forms.Label();
            this._CharC_131 = new System.Windows.Forms.Label();
            this._CharC_132 = new System.Windows.Forms.Label();
            this._CharC_133 = new System.Windows.Forms.Label();
            this._CharC_134 = new System.Windows.Forms.Label();
            this._CharC_135 = new System.Windows.Forms.Label();
            this._CharC_136 = new System.Windows.Forms.Label();
            this._CharC_137 = new System.Windows.Forms.Label();
            this._CharC_138 = new System.Windows.Forms.Label();
            this._CharC_139 = new System.Windows.Forms.Label();
            this._CharC_140 = new System.Windows.Forms.Label();
            this._CharC_141 = new System.Windows.Forms.Label();
            this._CharC_142 = new System.Windows.Forms.Label();
            this._CharC_143 = new System.Windows.Forms.Label();
            this._CharC_144 = new System.Windows.Forms.Label();
            this._CharC_145 = new System.Windows.Forms.Label();
            this._CharC_146 = new System.Windows.Forms.Label();
            this._CharC_147 = new System.Windows.Forms.Label();
            this._CharC_148 = new System.Windows.Forms.Label();
            this._CharC_154 = new System.Windows.Forms.Label();
            this._CharC_155 = new System.Windows.Forms.Label();
            this._CharC_160 = new System.Windows.Forms.Label();
            this._CharC_161 = new System.Windows.Forms.Label();
            this._CharC_162 = new System.Windows.Forms.Label();
            this._CharC_163 = new System.Windows.Forms.Label();
            this._CharC_164 = new System.Windows.Forms.Label();
            this._CharC_165 = new System.Windows.Forms.Label();
            this._CharC_166 = new System.Windows.Forms.Label();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._CharC_149 = new System.Windows.Forms.Label();
            this._CharC_150 = new System.Windows.Forms.Label();
            this._CharC_151 = new System.Windows.Forms.Label();
            this._CharC_152 = new System.Windows.Forms.Label();
            this._CharC_153 = new System.Windows.Forms.Label();
            this._CharC_156 = new System.Windows.Forms.Label();
            this._CharC_157 = new System.Windows.Forms.Label();
            this._CharC_158 = new System.Windows.Forms.Label();
            this._CharC_159 = new System.Windows.Forms.Label();
            this._CharC_167 = new System.Windows.Forms.Label();
            this._CharC_168 = new System.Windows.Forms.Label();
            this._CharC_169 = new System.Windows.Forms.Label();
            this._CharC_170 = new System.Windows.Forms.Label();
            this._CharC_171 = new System.Windows.Forms.Label();
            this._CharC_172 = new System.Windows.Forms.Label();
            this._CharC_173 = new System.Windows.Forms.Label();
            this._CharC_174 = new System.Windows.Forms.Label();
            this._CharC_175 = new System.Windows.Forms.Label();
            this._CharC_176 = new System.Windows.Forms.Label();
            this._CharC_177 = new System.Windows.Forms.Label();
            this._CharC_178 = new System.Windows.Forms.Label();
            this._CharC_179 = new System.Windows.Forms.Label();
            this._CharC_180 = new System.Windows.Forms.Label();
            this._CharC_181 = new System.Windows.Forms.Label();
            this._CharC_182 = new System.Windows.Forms.Label();
            this._CharC_183 = new System.Windows.Forms.Label();
            this._CharC_184 = new System.Windows.Forms.Label();
            this._CharC_185 = new System.Windows.Forms.Label();
            this._CharC_186 = new System.Windows.Forms.Label();
            this._CharC_187 = new System.Windows.Forms.Label();
            this._CharC_188 = new System.Windows.Forms.Label();
            this._CharC_189 = new System.Windows.Forms.Label();
            this._CharC_190 = new System.Windows.Forms.Label();
            this._CharC_191 = new System.Windows.Forms.Label();
            this._CharC_192 = new System.Windows.Forms.Label();
            this._CharC_193 = new System.Windows.Forms.Label();
            this._CharC_194 = new System.Windows.Forms.Label();
            this._CharC_195 = new System.Windows.Forms.Label();
            this._CharC_196 = new System.Windows.Forms.Label();
            this._CharC_197 = new System.Windows.Forms.Label();
            this._CharC_198 = new System.Windows.Forms.Label();
            this._CharC_199 = new System.Windows.Forms.Label();
            this._CharC_200 = new System.Windows.Forms.Label();
            this._CharC_201 = new System.Windows.Forms.Label();
            this._CharC_202 = new System.Windows.Forms.Label();
            this._CharC_203 = new System.Windows.Forms.Label();
            this._CharC_204 = new System.Windows.Forms.Label();
            this._CharC_205 = new System.Windows.Forms.Label();
            this._CharC_206 = new System.Windows.Forms.Label();
            this._CharC_207 = new System.Windows.Forms.Label();
            this._CharC_208 = new System.Windows.Forms.Label();
            this._CharC_209 = new System.Windows.Forms.Label();
            this._CharC_210 = new System.Windows.Forms.Label();
            this._CharC_211 = new System.Windows.Forms.Label();
            this._CharC_212 = new System.Windows.Forms.Label();
            this._CharC_213 = new System.Windows.Forms.Label();
            this._CharC_214 = new System.Windows.Forms.Label();
            this._CharC_215 = new System.Windows.Forms.Label();
            this._CharC_216 = new System.Windows.Forms.Label();
            this._CharC_217 = new System.Windows.Forms.Label();
            this._CharC_218 = new System.Windows.Forms.Label();
            this._CharC_219 = new System.Windows.Forms.Label();
            this._CharC_220 = new System.Windows.Forms.Label();
            this._CharC_221 = new System.Windows.Forms.Label();
            this._CharC_222 = new System.Windows.Forms.Label();
            this._CharC_223 = new System.Windows.Forms.Label();
            this._CharC_224 = new System.Windows.Forms.Label();
            this._CharC_225 = new System.Windows.Forms.Label();
            this._CharC_226 = new System.Windows.Forms.Label();
            this._CharC_227 = new System.Windows.Forms.Label();
            this._CharC_228 = new System.Windows.Forms.Label();
            this._CharC_229 = new System.Windows.Forms.Label();
            this._CharC_230 = new System.Windows.Forms.Label();
            this._CharC_231 = new System.Windows.Forms.Label();
            this._CharC_232 = new System.Windows.Forms.Label();
            this._CharC_233 = new System.Windows.Forms.Label();
            this._CharC_234 = new System.Windows.Forms.Label();
            this._CharC_235 = new System.Windows.Forms.Label();
            this._CharC_236 = new System.Windows.Forms.Label();
            this._CharC_237 = new System.Windows.Forms.Label();
            this._CharC_238 = new System.Windows.Forms.Label();
            this._CharC_239 = new System.Windows.Forms.Label();
            this._CharC_240 = new System.Windows.Forms.Label();
            this._CharC_241 = new System.Windows.Forms.Label();
            this._CharC_242 = new System.Windows.Forms.Label();
            this._CharC_243 = new System.Windows.Forms.Label();
            this._CharC_244 = new System.Windows.Forms.Label();
            this._CharC_245 = new System.Windows.Forms.Label();
            this._CharC_246 = new System.Windows.Forms.Label();
            this._CharC_247 = new System.Windows.Forms.Label();
            this._CharC_248 = new System.Windows.Forms.Label();
            this._CharC_249 = new System.Windows.Forms.Label();
            this._CharC_250 = new System.Windows.Forms.Label();
            this._CharC_251 = new System.Windows.Forms.Label();
            this._CharC_252 = new System.Windows.Forms.Label();
            this._CharC_253 = new System.Windows.Forms.Label();
            this._CharC_254 = new System.Windows.Forms.Label();
            this._CharC_255 = new System.Windows.Forms.Label();
            this.cmd_Insert = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstSymbols
            // 
            this.lstSymbols.BackColor = System.Drawing.SystemColors.Window;
            this.lstSymbols.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstSymbols.Font = new System.Drawing.Font("ALA BT Courier", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lstSymbols.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lstSymbols.ItemHeight = 21;
            this.lstSymbols.Location = new System.Drawing.Point(20, 440);
            this.lstSymbols.Margin = new System.Windows.Forms.Padding(4);
            this.lstSymbols.Name = "lstSymbols";
            this.lstSymbols.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lstSymbols.Size = new System.Drawing.Size(220, 67);
            this.lstSymbols.TabIndex = 261;
            this.lstSymbols.SelectedIndexChanged += new System.EventHandler(this.lstSymbols_SelectedIndexChanged);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.BackColor = System.Drawing.Color.White;
            this.Label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label1.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label1.Location = new System.Drawing.Point(20, 410);
            this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1.Name = "Label1";
            this.Label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label1.Size = new System.Drawing.Size(240, 25);
            this.Label1.TabIndex = 518;
            this.Label1.Text = "Special Characters:";
            // 
            // _CharC_0
            // 
            this._CharC_0.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_0.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_0.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_0.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_0.Location = new System.Drawing.Point(20, 10);
            this._CharC_0.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_0.Name = "_CharC_0";
            this._CharC_0.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_0.Size = new System.Drawing.Size(24, 24);
            this._CharC_0.TabIndex = 517;
            this._CharC_0.Text = "A";
            this._CharC_0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_1
            // 
            this._CharC_1.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_1.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_1.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_1.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_1.Location = new System.Drawing.Point(50, 10);
            this._CharC_1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_1.Name = "_CharC_1";
            this._CharC_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_1.Size = new System.Drawing.Size(24, 24);
            this._CharC_1.TabIndex = 516;
            this._CharC_1.Text = "A";
            this._CharC_1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_2
            // 
            this._CharC_2.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_2.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_2.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_2.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_2.Location = new System.Drawing.Point(80, 10);
            this._CharC_2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_2.Name = "_CharC_2";
            this._CharC_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_2.Size = new System.Drawing.Size(24, 24);
            this._CharC_2.TabIndex = 515;
            this._CharC_2.Text = "A";
            this._CharC_2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_3
            // 
            this._CharC_3.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_3.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_3.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_3.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_3.Location = new System.Drawing.Point(110, 10);
            this._CharC_3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_3.Name = "_CharC_3";
            this._CharC_3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_3.Size = new System.Drawing.Size(24, 24);
            this._CharC_3.TabIndex = 514;
            this._CharC_3.Text = "A";
            this._CharC_3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_4
            // 
            this._CharC_4.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_4.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_4.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_4.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_4.Location = new System.Drawing.Point(140, 10);
            this._CharC_4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_4.Name = "_CharC_4";
            this._CharC_4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_4.Size = new System.Drawing.Size(24, 24);
            this._CharC_4.TabIndex = 513;
            this._CharC_4.Text = "A";
            this._CharC_4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_5
            // 
            this._CharC_5.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_5.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_5.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_5.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_5.Location = new System.Drawing.Point(170, 10);
            this._CharC_5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_5.Name = "_CharC_5";
            this._CharC_5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_5.Size = new System.Drawing.Size(24, 24);
            this._CharC_5.TabIndex = 512;
            this._CharC_5.Text = "A";
            this._CharC_5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_6
            // 
            this._CharC_6.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_6.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_6.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_6.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_6.Location = new System.Drawing.Point(200, 10);
            this._CharC_6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_6.Name = "_CharC_6";
            this._CharC_6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_6.Size = new System.Drawing.Size(24, 24);
            this._CharC_6.TabIndex = 511;
            this._CharC_6.Text = "A";
            this._CharC_6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_7
            // 
            this._CharC_7.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_7.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_7.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_7.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_7.Location = new System.Drawing.Point(230, 10);
            this._CharC_7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_7.Name = "_CharC_7";
            this._CharC_7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_7.Size = new System.Drawing.Size(24, 24);
            this._CharC_7.TabIndex = 510;
            this._CharC_7.Text = "A";
            this._CharC_7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_8
            // 
            this._CharC_8.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_8.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_8.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_8.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_8.Location = new System.Drawing.Point(260, 10);
            this._CharC_8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_8.Name = "_CharC_8";
            this._CharC_8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_8.Size = new System.Drawing.Size(24, 24);
            this._CharC_8.TabIndex = 509;
            this._CharC_8.Text = "A";
            this._CharC_8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_9
            // 
            this._CharC_9.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_9.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_9.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_9.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_9.Location = new System.Drawing.Point(290, 10);
            this._CharC_9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_9.Name = "_CharC_9";
            this._CharC_9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_9.Size = new System.Drawing.Size(24, 24);
            this._CharC_9.TabIndex = 508;
            this._CharC_9.Text = "A";
            this._CharC_9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_10
            // 
            this._CharC_10.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_10.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_10.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_10.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_10.Location = new System.Drawing.Point(320, 10);
            this._CharC_10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_10.Name = "_CharC_10";
            this._CharC_10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_10.Size = new System.Drawing.Size(24, 24);
            this._CharC_10.TabIndex = 507;
            this._CharC_10.Text = "A";
            this._CharC_10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_11
            // 
            this._CharC_11.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_11.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_11.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_11.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_11.Location = new System.Drawing.Point(350, 10);
            this._CharC_11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_11.Name = "_CharC_11";
            this._CharC_11.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_11.Size = new System.Drawing.Size(24, 24);
            this._CharC_11.TabIndex = 506;
            this._CharC_11.Text = "A";
            this._CharC_11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_12
            // 
            this._CharC_12.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_12.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_12.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_12.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_12.Location = new System.Drawing.Point(380, 10);
            this._CharC_12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_12.Name = "_CharC_12";
            this._CharC_12.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_12.Size = new System.Drawing.Size(24, 24);
            this._CharC_12.TabIndex = 505;
            this._CharC_12.Text = "A";
            this._CharC_12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_13
            // 
            this._CharC_13.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_13.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_13.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_13.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_13.Location = new System.Drawing.Point(410, 10);
            this._CharC_13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_13.Name = "_CharC_13";
            this._CharC_13.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_13.Size = new System.Drawing.Size(24, 24);
            this._CharC_13.TabIndex = 504;
            this._CharC_13.Text = "A";
            this._CharC_13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_14
            // 
            this._CharC_14.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_14.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_14.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_14.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_14.Location = new System.Drawing.Point(440, 10);
            this._CharC_14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_14.Name = "_CharC_14";
            this._CharC_14.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_14.Size = new System.Drawing.Size(24, 24);
            this._CharC_14.TabIndex = 503;
            this._CharC_14.Text = "A";
            this._CharC_14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_15
            // 
            this._CharC_15.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_15.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_15.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_15.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_15.Location = new System.Drawing.Point(470, 10);
            this._CharC_15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_15.Name = "_CharC_15";
            this._CharC_15.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_15.Size = new System.Drawing.Size(24, 24);
            this._CharC_15.TabIndex = 502;
            this._CharC_15.Text = "A";
            this._CharC_15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_16
            // 
            this._CharC_16.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_16.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_16.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_16.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_16.Location = new System.Drawing.Point(500, 10);
            this._CharC_16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_16.Name = "_CharC_16";
            this._CharC_16.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_16.Size = new System.Drawing.Size(24, 24);
            this._CharC_16.TabIndex = 501;
            this._CharC_16.Text = "A";
            this._CharC_16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_17
            // 
            this._CharC_17.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_17.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_17.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_17.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_17.Location = new System.Drawing.Point(530, 10);
            this._CharC_17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_17.Name = "_CharC_17";
            this._CharC_17.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_17.Size = new System.Drawing.Size(24, 24);
            this._CharC_17.TabIndex = 500;
            this._CharC_17.Text = "A";
            this._CharC_17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_18
            // 
            this._CharC_18.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_18.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_18.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_18.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_18.Location = new System.Drawing.Point(560, 10);
            this._CharC_18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_18.Name = "_CharC_18";
            this._CharC_18.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_18.Size = new System.Drawing.Size(24, 24);
            this._CharC_18.TabIndex = 499;
            this._CharC_18.Text = "A";
            this._CharC_18.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_19
            // 
            this._CharC_19.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_19.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_19.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_19.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_19.Location = new System.Drawing.Point(590, 10);
            this._CharC_19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_19.Name = "_CharC_19";
            this._CharC_19.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_19.Size = new System.Drawing.Size(24, 24);
            this._CharC_19.TabIndex = 498;
            this._CharC_19.Text = "A";
            this._CharC_19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_20
            // 
            this._CharC_20.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_20.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_20.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_20.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_20.Location = new System.Drawing.Point(20, 40);
            this._CharC_20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_20.Name = "_CharC_20";
            this._CharC_20.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_20.Size = new System.Drawing.Size(24, 24);
            this._CharC_20.TabIndex = 497;
            this._CharC_20.Text = "A";
            this._CharC_20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_21
            // 
            this._CharC_21.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_21.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_21.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_21.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_21.Location = new System.Drawing.Point(50, 40);
            this._CharC_21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_21.Name = "_CharC_21";
            this._CharC_21.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_21.Size = new System.Drawing.Size(24, 24);
            this._CharC_21.TabIndex = 496;
            this._CharC_21.Text = "A";
            this._CharC_21.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_22
            // 
            this._CharC_22.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_22.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_22.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_22.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_22.Location = new System.Drawing.Point(80, 40);
            this._CharC_22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_22.Name = "_CharC_22";
            this._CharC_22.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_22.Size = new System.Drawing.Size(24, 24);
            this._CharC_22.TabIndex = 495;
            this._CharC_22.Text = "A";
            this._CharC_22.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_23
            // 
            this._CharC_23.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_23.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_23.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_23.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_23.Location = new System.Drawing.Point(110, 40);
            this._CharC_23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_23.Name = "_CharC_23";
            this._CharC_23.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_23.Size = new System.Drawing.Size(24, 24);
            this._CharC_23.TabIndex = 494;
            this._CharC_23.Text = "A";
            this._CharC_23.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_24
            // 
            this._CharC_24.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_24.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_24.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_24.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_24.Location = new System.Drawing.Point(140, 40);
            this._CharC_24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_24.Name = "_CharC_24";
            this._CharC_24.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_24.Size = new System.Drawing.Size(24, 24);
            this._CharC_24.TabIndex = 493;
            this._CharC_24.Text = "A";
            this._CharC_24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_25
            // 
            this._CharC_25.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_25.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_25.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_25.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_25.Location = new System.Drawing.Point(170, 40);
            this._CharC_25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_25.Name = "_CharC_25";
            this._CharC_25.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_25.Size = new System.Drawing.Size(24, 24);
            this._CharC_25.TabIndex = 492;
            this._CharC_25.Text = "A";
            this._CharC_25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_26
            // 
            this._CharC_26.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_26.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_26.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_26.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_26.Location = new System.Drawing.Point(200, 40);
            this._CharC_26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_26.Name = "_CharC_26";
            this._CharC_26.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_26.Size = new System.Drawing.Size(24, 24);
            this._CharC_26.TabIndex = 491;
            this._CharC_26.Text = "A";
            this._CharC_26.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_27
            // 
            this._CharC_27.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_27.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_27.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_27.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_27.Location = new System.Drawing.Point(230, 40);
            this._CharC_27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_27.Name = "_CharC_27";
            this._CharC_27.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_27.Size = new System.Drawing.Size(24, 24);
            this._CharC_27.TabIndex = 490;
            this._CharC_27.Text = "A";
            this._CharC_27.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_28
            // 
            this._CharC_28.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_28.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_28.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_28.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_28.Location = new System.Drawing.Point(260, 40);
            this._CharC_28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_28.Name = "_CharC_28";
            this._CharC_28.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_28.Size = new System.Drawing.Size(24, 24);
            this._CharC_28.TabIndex = 489;
            this._CharC_28.Text = "A";
            this._CharC_28.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_29
            // 
            this._CharC_29.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_29.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_29.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_29.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_29.Location = new System.Drawing.Point(290, 40);
            this._CharC_29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_29.Name = "_CharC_29";
            this._CharC_29.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_29.Size = new System.Drawing.Size(24, 24);
            this._CharC_29.TabIndex = 488;
            this._CharC_29.Text = "A";
            this._CharC_29.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_30
            // 
            this._CharC_30.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_30.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_30.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_30.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_30.Location = new System.Drawing.Point(320, 40);
            this._CharC_30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_30.Name = "_CharC_30";
            this._CharC_30.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_30.Size = new System.Drawing.Size(24, 24);
            this._CharC_30.TabIndex = 487;
            this._CharC_30.Text = "A";
            this._CharC_30.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_31
            // 
            this._CharC_31.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_31.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_31.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_31.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_31.Location = new System.Drawing.Point(350, 40);
            this._CharC_31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_31.Name = "_CharC_31";
            this._CharC_31.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_31.Size = new System.Drawing.Size(24, 24);
            this._CharC_31.TabIndex = 486;
            this._CharC_31.Text = "A";
            this._CharC_31.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_32
            // 
            this._CharC_32.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_32.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_32.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_32.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_32.Location = new System.Drawing.Point(380, 40);
            this._CharC_32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_32.Name = "_CharC_32";
            this._CharC_32.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_32.Size = new System.Drawing.Size(24, 24);
            this._CharC_32.TabIndex = 485;
            this._CharC_32.Text = "A";
            this._CharC_32.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_33
            // 
            this._CharC_33.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_33.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_33.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_33.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_33.Location = new System.Drawing.Point(410, 40);
            this._CharC_33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_33.Name = "_CharC_33";
            this._CharC_33.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_33.Size = new System.Drawing.Size(24, 24);
            this._CharC_33.TabIndex = 484;
            this._CharC_33.Text = "A";
            this._CharC_33.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_34
            // 
            this._CharC_34.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_34.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_34.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_34.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_34.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_34.Location = new System.Drawing.Point(440, 40);
            this._CharC_34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_34.Name = "_CharC_34";
            this._CharC_34.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_34.Size = new System.Drawing.Size(24, 24);
            this._CharC_34.TabIndex = 483;
            this._CharC_34.Text = "A";
            this._CharC_34.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_35
            // 
            this._CharC_35.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_35.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_35.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_35.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_35.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_35.Location = new System.Drawing.Point(470, 40);
            this._CharC_35.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_35.Name = "_CharC_35";
            this._CharC_35.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_35.Size = new System.Drawing.Size(24, 24);
            this._CharC_35.TabIndex = 482;
            this._CharC_35.Text = "A";
            this._CharC_35.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_36
            // 
            this._CharC_36.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_36.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_36.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_36.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_36.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_36.Location = new System.Drawing.Point(500, 40);
            this._CharC_36.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_36.Name = "_CharC_36";
            this._CharC_36.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_36.Size = new System.Drawing.Size(24, 24);
            this._CharC_36.TabIndex = 481;
            this._CharC_36.Text = "A";
            this._CharC_36.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_37
            // 
            this._CharC_37.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_37.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_37.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_37.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_37.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_37.Location = new System.Drawing.Point(530, 40);
            this._CharC_37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_37.Name = "_CharC_37";
            this._CharC_37.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_37.Size = new System.Drawing.Size(24, 24);
            this._CharC_37.TabIndex = 480;
            this._CharC_37.Text = "A";
            this._CharC_37.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_38
            // 
            this._CharC_38.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_38.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_38.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_38.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_38.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_38.Location = new System.Drawing.Point(560, 40);
            this._CharC_38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_38.Name = "_CharC_38";
            this._CharC_38.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_38.Size = new System.Drawing.Size(24, 24);
            this._CharC_38.TabIndex = 479;
            this._CharC_38.Text = "A";
            this._CharC_38.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_39
            // 
            this._CharC_39.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_39.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_39.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_39.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_39.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_39.Location = new System.Drawing.Point(590, 40);
            this._CharC_39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_39.Name = "_CharC_39";
            this._CharC_39.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_39.Size = new System.Drawing.Size(24, 24);
            this._CharC_39.TabIndex = 478;
            this._CharC_39.Text = "A";
            this._CharC_39.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_40
            // 
            this._CharC_40.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_40.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_40.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_40.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_40.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_40.Location = new System.Drawing.Point(20, 70);
            this._CharC_40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_40.Name = "_CharC_40";
            this._CharC_40.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_40.Size = new System.Drawing.Size(24, 24);
            this._CharC_40.TabIndex = 477;
            this._CharC_40.Text = "A";
            this._CharC_40.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_41
            // 
            this._CharC_41.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_41.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_41.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_41.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_41.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_41.Location = new System.Drawing.Point(50, 70);
            this._CharC_41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_41.Name = "_CharC_41";
            this._CharC_41.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_41.Size = new System.Drawing.Size(24, 24);
            this._CharC_41.TabIndex = 476;
            this._CharC_41.Text = "A";
            this._CharC_41.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_42
            // 
            this._CharC_42.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_42.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_42.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_42.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_42.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_42.Location = new System.Drawing.Point(80, 70);
            this._CharC_42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_42.Name = "_CharC_42";
            this._CharC_42.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_42.Size = new System.Drawing.Size(24, 24);
            this._CharC_42.TabIndex = 475;
            this._CharC_42.Text = "A";
            this._CharC_42.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_43
            // 
            this._CharC_43.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_43.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_43.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_43.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_43.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_43.Location = new System.Drawing.Point(110, 70);
            this._CharC_43.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_43.Name = "_CharC_43";
            this._CharC_43.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_43.Size = new System.Drawing.Size(24, 24);
            this._CharC_43.TabIndex = 474;
            this._CharC_43.Text = "A";
            this._CharC_43.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_44
            // 
            this._CharC_44.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_44.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_44.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_44.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_44.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_44.Location = new System.Drawing.Point(140, 70);
            this._CharC_44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_44.Name = "_CharC_44";
            this._CharC_44.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_44.Size = new System.Drawing.Size(24, 24);
            this._CharC_44.TabIndex = 473;
            this._CharC_44.Text = "A";
            this._CharC_44.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_45
            // 
            this._CharC_45.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_45.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_45.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_45.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_45.Location = new System.Drawing.Point(170, 70);
            this._CharC_45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_45.Name = "_CharC_45";
            this._CharC_45.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_45.Size = new System.Drawing.Size(24, 24);
            this._CharC_45.TabIndex = 472;
            this._CharC_45.Text = "A";
            this._CharC_45.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_46
            // 
            this._CharC_46.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_46.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_46.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_46.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_46.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_46.Location = new System.Drawing.Point(200, 70);
            this._CharC_46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_46.Name = "_CharC_46";
            this._CharC_46.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_46.Size = new System.Drawing.Size(24, 24);
            this._CharC_46.TabIndex = 471;
            this._CharC_46.Text = "A";
            this._CharC_46.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _CharC_47
            // 
            this._CharC_47.BackColor = System.Drawing.SystemColors.Control;
            this._CharC_47.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._CharC_47.Cursor = System.Windows.Forms.Cursors.Default;
            this._CharC_47.Font = new System.Drawing.Font("ALA BT Courier", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._CharC_47.ForeColor = System.Drawing.SystemColors.WindowText;
            this._CharC_47.Location = new System.Drawing.Point(230, 70);
            this._CharC_47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._CharC_47.Name = "_CharC_47";
            this._CharC_47.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._CharC_47.Size = new System.Drawing.Size(24, 24);
            this._CharC_47.TabIndex = 470;
            this._CharC_47.Text = "A";
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
