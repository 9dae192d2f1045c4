namespace AVIF_WebP_Image_Viewer
{
    partial class Form1
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            ListViewGroup listViewGroup1 = new ListViewGroup("ファイル情報", HorizontalAlignment.Left);
            ListViewGroup listViewGroup2 = new ListViewGroup("画像情報", HorizontalAlignment.Left);
            menuStrip1 = new MenuStrip();
            toolStrip1 = new ToolStrip();
            statusStrip1 = new StatusStrip();
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            splitContainer3 = new SplitContainer();
            treeView1 = new TreeView();
            imageList1 = new ImageList(components);
            panel3 = new Panel();
            toolStrip3 = new ToolStrip();
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            contextMenuStrip1 = new ContextMenuStrip(components);
            imageList2 = new ImageList(components);
            imageList3 = new ImageList(components);
            panel1 = new Panel();
            label18 = new Label();
            numericUpDown1 = new NumericUpDown();
            trackBar1 = new TrackBar();
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            panel2 = new Panel();
            pictureBox1 = new PictureBox();
            contextMenuStrip2 = new ContextMenuStrip(components);
            toolStrip2 = new ToolStrip();
            label19 = new Label();
            listBox1 = new ListBox();
            label20 = new Label();
            listBox2 = new ListBox();
            label1 = new Label();
            listView2 = new ListView();
            Lv2_columnHeader1 = new ColumnHeader();
            Lv2_columnHeader2 = new ColumnHeader();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            toolStripStatusLabel3 = new ToolStripStatusLabel();
            toolStripStatusLabel4 = new ToolStripStatusLabel();
            toolStripProgressBar1 = new ToolStripProgressBar();
            toolStripStatusLabel5 = new ToolStripStatusLabel();
            toolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem45 = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripMenuItem();
            toolStripMenuItem8 = new ToolStripMenuItem();
            toolStripMenuItem46 = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripMenuItem9 = new ToolStripMenuItem();
            toolStripMenuItem10 = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripMenuItem11 = new ToolStripMenuItem();
            toolStripMenuItem12 = new ToolStripMenuItem();
            toolStripMenuItem13 = new ToolStripMenuItem();
            toolStripSeparator17 = new ToolStripSeparator();
            toolStripMenuItem28 = new ToolStripMenuItem();
            toolStripMenuItem6 = new ToolStripMenuItem();
            toolStripMenuItem14 = new ToolStripMenuItem();
            toolStripMenuItem7 = new ToolStripMenuItem();
            toolStripMenuItem15 = new ToolStripMenuItem();
            toolStripMenuItem16 = new ToolStripMenuItem();
            toolStripSeparator8 = new ToolStripSeparator();
            toolStripMenuItem44 = new ToolStripMenuItem();
            toolStripMenuItem17 = new ToolStripMenuItem();
            toolStripMenuItem31 = new ToolStripMenuItem();
            toolStripMenuItem18 = new ToolStripMenuItem();
            toolStripMenuItem32 = new ToolStripMenuItem();
            toolStripMenuItem33 = new ToolStripMenuItem();
            toolStripMenuItem34 = new ToolStripMenuItem();
            toolStripMenuItem47 = new ToolStripMenuItem();
            toolStripMenuItem35 = new ToolStripMenuItem();
            toolStripMenuItem36 = new ToolStripMenuItem();
            toolStripMenuItem37 = new ToolStripMenuItem();
            toolStripMenuItem38 = new ToolStripMenuItem();
            toolStripMenuItem39 = new ToolStripMenuItem();
            toolStripMenuItem40 = new ToolStripMenuItem();
            toolStripMenuItem29 = new ToolStripMenuItem();
            toolStripMenuItem41 = new ToolStripMenuItem();
            toolStripMenuItem30 = new ToolStripMenuItem();
            toolStripMenuItem42 = new ToolStripMenuItem();
            toolStripMenuItem43 = new ToolStripMenuItem();
            toolStripMenuItem19 = new ToolStripMenuItem();
            toolStripMenuItem20 = new ToolStripMenuItem();
            toolStripMenuItem21 = new ToolStripMenuItem();
            toolStripMenuItem48 = new ToolStripMenuItem();
            toolStripSeparator11 = new ToolStripSeparator();
            toolStripMenuItem22 = new ToolStripMenuItem();
            toolStripMenuItem23 = new ToolStripMenuItem();
            toolStripSeparator12 = new ToolStripSeparator();
            toolStripMenuItem24 = new ToolStripMenuItem();
            toolStripMenuItem25 = new ToolStripMenuItem();
            toolStripMenuItem26 = new ToolStripMenuItem();
            toolStripMenuItem27 = new ToolStripMenuItem();
            toolStripButton1 = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripButton2 = new ToolStripButton();
            toolStripButton3 = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripButton4 = new ToolStripButton();
            toolStripButton5 = new ToolStripButton();
            toolStripButton6 = new ToolStripButton();
            toolStripButton21 = new ToolStripButton();
            toolStripSeparator6 = new ToolStripSeparator();
            toolStripButton7 = new ToolStripButton();
            toolStripButton8 = new ToolStripButton();
            toolStripSeparator7 = new ToolStripSeparator();
            toolStripButton9 = new ToolStripButton();
            toolStripButton10 = new ToolStripButton();
            toolStripButton11 = new ToolStripButton();
            toolStripSeparator9 = new ToolStripSeparator();
            toolStripButton14 = new ToolStripButton();
            toolStripButton20 = new ToolStripButton();
            toolStripButton17 = new ToolStripButton();
            toolStripSeparator13 = new ToolStripSeparator();
            toolStripButton16 = new ToolStripButton();
            toolStripSeparator14 = new ToolStripSeparator();
            toolStripButton15 = new ToolStripButton();
            toolStripSeparator15 = new ToolStripSeparator();
            toolStripButton18 = new ToolStripButton();
            toolStripSeparator16 = new ToolStripSeparator();
            toolStripButton12 = new ToolStripButton();
            toolStripButton13 = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            toolStripButton19 = new ToolStripButton();
            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            toolStrip2.SuspendLayout();
            toolStrip3.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            contextMenuStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer3).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)trackBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { toolStripMenuItem1, toolStripMenuItem3, toolStripMenuItem6, toolStripMenuItem7 });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(1200, 24);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem45, toolStripMenuItem2 });
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Text = "ファイル(&F)";
            // 
            // toolStripMenuItem45
            // 
            toolStripMenuItem45.Name = "toolStripMenuItem45";
            toolStripMenuItem45.Text = "印刷(&P)...";
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Text = "終了(&X)";
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem4, toolStripMenuItem5, toolStripMenuItem8, toolStripMenuItem46, toolStripSeparator3, toolStripMenuItem9, toolStripMenuItem10, toolStripSeparator4, toolStripMenuItem11, toolStripMenuItem12, toolStripMenuItem13, toolStripSeparator17, toolStripMenuItem28 });
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Text = "表示(&V)";
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Text = "拡大(&+)";
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Text = "縮小(&-)";
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.Name = "toolStripMenuItem8";
            toolStripMenuItem8.Text = "ウィンドウに合わせる(&W)";
            // 
            // toolStripMenuItem46
            // 
            toolStripMenuItem46.Name = "toolStripMenuItem46";
            toolStripMenuItem46.Text = "100% 表示(&1)";
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.Name = "toolStripMenuItem9";
            toolStripMenuItem9.Text = "上下反転(&V)";
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Text = "左右反転(&H)";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Text = "右へ 90 度回転(&R)";
            // 
            // toolStripMenuItem12
            // 
            toolStripMenuItem12.Name = "toolStripMenuItem12";
            toolStripMenuItem12.Text = "左へ 90 度回転(&L)";
            // 
            // toolStripMenuItem13
            // 
            toolStripMenuItem13.Name = "toolStripMenuItem13";
            toolStripMenuItem13.Text = "180 度回転(&T)";
            // 
            // toolStripSeparator17
            // 
            toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // toolStripMenuItem28
            // 
            toolStripMenuItem28.Name = "toolStripMenuItem28";
            toolStripMenuItem28.Text = "画像の再読み込み(&E)";
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem14 });
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Text = "ツール(&T)";
            // 
            // toolStripMenuItem14
            // 
            toolStripMenuItem14.Name = "toolStripMenuItem14";
            toolStripMenuItem14.Text = "設定(&S)...";
            toolStripMenuItem14.Click += toolStripMenuItem14_Click;
            // 
            // toolStripMenuItem7
            // 
            toolStripMenuItem7.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem15, toolStripMenuItem16, toolStripSeparator8, toolStripMenuItem44 });
            toolStripMenuItem7.Name = "toolStripMenuItem7";
            toolStripMenuItem7.Text = "ヘルプ(&H)";
            // 
            // toolStripMenuItem15
            // 
            toolStripMenuItem15.Enabled = false;
            toolStripMenuItem15.Name = "toolStripMenuItem15";
            toolStripMenuItem15.Text = "バージョン情報(&A)...";
            toolStripMenuItem15.Click += toolStripMenuItem15_Click;
            // 
            // toolStripMenuItem16
            // 
            toolStripMenuItem16.Enabled = false;
            toolStripMenuItem16.Name = "toolStripMenuItem16";
            toolStripMenuItem16.Text = "更新情報(&U)...";
            toolStripMenuItem16.Click += toolStripMenuItem16_Click;
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // toolStripMenuItem44
            // 
            toolStripMenuItem44.Name = "toolStripMenuItem44";
            toolStripMenuItem44.Text = "Ghostscript(&G)...";
            toolStripMenuItem44.Click += toolStripMenuItem44_Click;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton1, toolStripSeparator1, toolStripButton2, toolStripButton3, toolStripSeparator2, toolStripButton4, toolStripButton5, toolStripButton6, toolStripButton21, toolStripSeparator6, toolStripButton7, toolStripButton8, toolStripSeparator7, toolStripButton9, toolStripButton10, toolStripButton11, toolStripSeparator9, toolStripButton14, toolStripButton20 });
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(1200, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Overflow = ToolStripItemOverflow.Never;
            toolStripButton1.Text = "終了";
            toolStripButton1.Click += toolStripButton1_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripButton2
            // 
            toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.Overflow = ToolStripItemOverflow.Never;
            toolStripButton2.Text = "スライドショー";
            toolStripButton2.Click += toolStripButton2_ClickAsync;
            // 
            // toolStripButton3
            // 
            toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton3.Enabled = false;
            toolStripButton3.Name = "toolStripButton3";
            toolStripButton3.Overflow = ToolStripItemOverflow.Never;
            toolStripButton3.Text = "停止";
            toolStripButton3.Click += toolStripButton3_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripButton4
            // 
            toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton4.Name = "toolStripButton4";
            toolStripButton4.Overflow = ToolStripItemOverflow.Never;
            toolStripButton4.Text = "拡大";
            toolStripButton4.Click += toolStripButton4_Click;
            // 
            // toolStripButton5
            // 
            toolStripButton5.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton5.Name = "toolStripButton5";
            toolStripButton5.Overflow = ToolStripItemOverflow.Never;
            toolStripButton5.Text = "縮小";
            toolStripButton5.Click += toolStripButton5_Click;
            // 
            // toolStripButton6
            // 
            toolStripButton6.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton6.Name = "toolStripButton6";
            toolStripButton6.Overflow = ToolStripItemOverflow.Never;
            toolStripButton6.Text = "ウィンドウに合わせる";
            toolStripButton6.Click += toolStripButton6_Click;
            // 
            // toolStripButton21
            // 
            toolStripButton21.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton21.Name = "toolStripButton21";
            toolStripButton21.Overflow = ToolStripItemOverflow.Never;
            toolStripButton21.Text = "100%";
            toolStripButton21.Click += toolStripButton21_Click;
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripButton7
            // 
            toolStripButton7.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton7.Name = "toolStripButton7";
            toolStripButton7.Overflow = ToolStripItemOverflow.Never;
            toolStripButton7.Text = "上下反転";
            toolStripButton7.Click += toolStripButton7_Click;
            // 
            // toolStripButton8
            // 
            toolStripButton8.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton8.Name = "toolStripButton8";
            toolStripButton8.Overflow = ToolStripItemOverflow.Never;
            toolStripButton8.Text = "左右反転";
            toolStripButton8.Click += toolStripButton8_Click;
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // toolStripButton9
            // 
            toolStripButton9.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton9.Name = "toolStripButton9";
            toolStripButton9.Overflow = ToolStripItemOverflow.Never;
            toolStripButton9.Text = "右回転";
            toolStripButton9.Click += toolStripButton9_Click;
            // 
            // toolStripButton10
            // 
            toolStripButton10.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton10.Name = "toolStripButton10";
            toolStripButton10.Overflow = ToolStripItemOverflow.Never;
            toolStripButton10.Text = "左回転";
            toolStripButton10.Click += toolStripButton10_Click;
            // 
            // toolStripButton11
            // 
            toolStripButton11.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton11.Name = "toolStripButton11";
            toolStripButton11.Overflow = ToolStripItemOverflow.Never;
            toolStripButton11.Text = "180度回転";
            toolStripButton11.Click += toolStripButton11_Click;
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // toolStripButton14
            // 
            toolStripButton14.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton14.Name = "toolStripButton14";
            toolStripButton14.Overflow = ToolStripItemOverflow.Never;
            toolStripButton14.Text = "再読み込み";
            // 
            // toolStripButton20
            // 
            toolStripButton20.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton20.Name = "toolStripButton20";
            toolStripButton20.Overflow = ToolStripItemOverflow.Never;
            toolStripButton20.Text = "印刷";
            toolStripButton20.Click += toolStripButton20_Click;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStripStatusLabel2, toolStripStatusLabel3, toolStripStatusLabel4, toolStripProgressBar1, toolStripStatusLabel5 });
            statusStrip1.Name = "statusStrip1";
            statusStrip1.ShowItemToolTips = true;
            statusStrip1.TabIndex = 3;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.BorderSides = ToolStripStatusLabelBorderSides.Right;
            // 
            // toolStripStatusLabel2
            // 
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.BorderSides = ToolStripStatusLabelBorderSides.Right;
            // 
            // toolStripStatusLabel3
            // 
            toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            toolStripStatusLabel3.BorderSides = ToolStripStatusLabelBorderSides.Right;
            // 
            // toolStripStatusLabel4
            // 
            toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            toolStripStatusLabel4.BorderSides = ToolStripStatusLabelBorderSides.Right;
            // 
            // toolStripProgressBar1
            // 
            toolStripProgressBar1.Name = "toolStripProgressBar1";
            toolStripProgressBar1.Size = new Size(150, 16);
            // 
            // toolStripStatusLabel5
            // 
            toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            toolStripStatusLabel5.Spring = true;
            toolStripStatusLabel5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            splitContainer1.Panel2.Controls.Add(splitContainer3);
            splitContainer1.Size = new Size(1200, 689);
            splitContainer1.SplitterDistance = 340;
            splitContainer1.TabIndex = 2;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(treeView1);
            splitContainer2.Panel2.Controls.Add(panel3);
            splitContainer2.Size = new Size(340, 689);
            splitContainer2.SplitterDistance = 300;
            splitContainer2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            splitContainer3.Dock = DockStyle.Fill;
            splitContainer3.FixedPanel = FixedPanel.Panel2;
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Panel1.Controls.Add(panel2);
            splitContainer3.Panel1.Controls.Add(toolStrip2);
            splitContainer3.Panel1.Controls.Add(panel1);
            splitContainer3.Panel2.Controls.Add(listView2);
            splitContainer3.Panel2.Controls.Add(label1);
            splitContainer3.Panel2.Controls.Add(listBox2);
            splitContainer3.Panel2.Controls.Add(label20);
            splitContainer3.Panel2.Controls.Add(listBox1);
            splitContainer3.Panel2.Controls.Add(label19);
            splitContainer3.Size = new Size(856, 689);
            splitContainer3.SplitterDistance = 552;
            splitContainer3.TabIndex = 0;
            // 
            // treeView1
            // 
            treeView1.Dock = DockStyle.Fill;
            treeView1.HideSelection = false;
            treeView1.ImageIndex = 8;
            treeView1.ImageList = imageList1;
            treeView1.Name = "treeView1";
            treeView1.Size = new Size(340, 340);
            treeView1.SelectedImageIndex = 9;
            treeView1.TabIndex = 0;
            treeView1.BeforeExpand += treeView1_BeforeExpand;
            treeView1.AfterSelect += treeView1_AfterSelect;
            // 
            // imageList1
            // 
            imageList1.ColorDepth = ColorDepth.Depth32Bit;
            imageList1.ImageSize = new Size(16, 16);
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.AddStrip((Image)resources.GetObject("imageList1.ImageStrip"));
            // 
            // imageList2
            // 
            imageList2.ColorDepth = ColorDepth.Depth32Bit;
            imageList2.ImageSize = new Size(100, 100);
            imageList2.TransparentColor = Color.Transparent;
            // 
            // imageList3
            // 
            imageList3.ColorDepth = ColorDepth.Depth32Bit;
            imageList3.ImageSize = new Size(16, 16);
            imageList3.TransparentColor = Color.Transparent;
            imageList3.Images.AddStrip((Image)resources.GetObject("imageList3.ImageStrip"));
            // 
            // panel3
            // 
            panel3.Controls.Add(listView1);
            panel3.Controls.Add(toolStrip3);
            panel3.Dock = DockStyle.Fill;
            panel3.Name = "panel3";
            panel3.Size = new Size(340, 345);
            panel3.TabIndex = 0;
            // 
            // toolStrip3
            // 
            toolStrip3.Items.AddRange(new ToolStripItem[] { toolStripButton12, toolStripButton13, toolStripSeparator5, toolStripButton19 });
            toolStrip3.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip3.Name = "toolStrip3";
            toolStrip3.Size = new Size(340, 25);
            toolStrip3.TabIndex = 0;
            toolStrip3.Text = "toolStrip3";
            // 
            // toolStripButton12
            // 
            toolStripButton12.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton12.Name = "toolStripButton12";
            toolStripButton12.Overflow = ToolStripItemOverflow.Never;
            toolStripButton12.Text = "昇順";
            toolStripButton12.Click += toolStripButton12_Click;
            // 
            // toolStripButton13
            // 
            toolStripButton13.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton13.Name = "toolStripButton13";
            toolStripButton13.Overflow = ToolStripItemOverflow.Never;
            toolStripButton13.Text = "降順";
            toolStripButton13.Click += toolStripButton13_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripButton19
            // 
            toolStripButton19.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton19.Name = "toolStripButton19";
            toolStripButton19.Overflow = ToolStripItemOverflow.Never;
            toolStripButton19.Text = "フォルダの再読み込み";
            toolStripButton19.Click += toolStripButton19_Click;
            // 
            // listView1
            // 
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2 });
            listView1.ContextMenuStrip = contextMenuStrip1;
            listView1.Dock = DockStyle.Fill;
            listView1.HideSelection = false;
            listView1.LargeImageList = imageList2;
            listView1.MultiSelect = false;
            listView1.Name = "listView1";
            listView1.TabIndex = 1;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.SelectedIndexChanged += listView1_SelectedIndexChanged;
            listView1.KeyUp += listView1_KeyUp;
            listView1.MouseUp += listView1_MouseUp;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "ファイル名";
            columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "パス";
            columnHeader2.Width = 400;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { toolStripMenuItem17, toolStripMenuItem18, toolStripMenuItem29, toolStripMenuItem30 });
            contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // toolStripMenuItem17
            // 
            toolStripMenuItem17.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem31 });
            toolStripMenuItem17.Name = "toolStripMenuItem17";
            toolStripMenuItem17.Text = "ファイル(&F)";
            // 
            // toolStripMenuItem31
            // 
            toolStripMenuItem31.Name = "toolStripMenuItem31";
            toolStripMenuItem31.Text = "終了(&X)";
            // 
            // toolStripMenuItem18
            // 
            toolStripMenuItem18.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem32, toolStripMenuItem33, toolStripMenuItem34, toolStripMenuItem47, toolStripMenuItem35, toolStripMenuItem36, toolStripMenuItem37, toolStripMenuItem38, toolStripMenuItem39, toolStripMenuItem40 });
            toolStripMenuItem18.Name = "toolStripMenuItem18";
            toolStripMenuItem18.Text = "画像(&I)";
            // 
            // toolStripMenuItem32
            // 
            toolStripMenuItem32.Name = "toolStripMenuItem32";
            toolStripMenuItem32.Text = "拡大(&+)";
            // 
            // toolStripMenuItem33
            // 
            toolStripMenuItem33.Name = "toolStripMenuItem33";
            toolStripMenuItem33.Text = "縮小(&-)";
            // 
            // toolStripMenuItem34
            // 
            toolStripMenuItem34.Name = "toolStripMenuItem34";
            toolStripMenuItem34.Text = "ウィンドウに合わせる(&W)";
            // 
            // toolStripMenuItem47
            // 
            toolStripMenuItem47.Name = "toolStripMenuItem47";
            toolStripMenuItem47.Text = "100% 表示(&1)";
            // 
            // toolStripMenuItem35
            // 
            toolStripMenuItem35.Name = "toolStripMenuItem35";
            toolStripMenuItem35.Text = "上下反転(&V)";
            // 
            // toolStripMenuItem36
            // 
            toolStripMenuItem36.Name = "toolStripMenuItem36";
            toolStripMenuItem36.Text = "左右反転(&H)";
            // 
            // toolStripMenuItem37
            // 
            toolStripMenuItem37.Name = "toolStripMenuItem37";
            toolStripMenuItem37.Text = "右へ 90 度回転(&R)";
            // 
            // toolStripMenuItem38
            // 
            toolStripMenuItem38.Name = "toolStripMenuItem38";
            toolStripMenuItem38.Text = "左へ 90 度回転(&L)";
            // 
            // toolStripMenuItem39
            // 
            toolStripMenuItem39.Name = "toolStripMenuItem39";
            toolStripMenuItem39.Text = "180 度回転(&T)";
            // 
            // toolStripMenuItem40
            // 
            toolStripMenuItem40.Name = "toolStripMenuItem40";
            toolStripMenuItem40.Text = "画像の再読み込み(&E)";
            // 
            // toolStripMenuItem29
            // 
            toolStripMenuItem29.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem41 });
            toolStripMenuItem29.Name = "toolStripMenuItem29";
            toolStripMenuItem29.Text = "ツール(&T)";
            // 
            // toolStripMenuItem41
            // 
            toolStripMenuItem41.Name = "toolStripMenuItem41";
            toolStripMenuItem41.Text = "設定(&S)...";
            // 
            // toolStripMenuItem30
            // 
            toolStripMenuItem30.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem42, toolStripMenuItem43 });
            toolStripMenuItem30.Name = "toolStripMenuItem30";
            toolStripMenuItem30.Text = "ヘルプ(&H)";
            // 
            // toolStripMenuItem42
            // 
            toolStripMenuItem42.Name = "toolStripMenuItem42";
            toolStripMenuItem42.Text = "バージョン情報(&A)...";
            // 
            // toolStripMenuItem43
            // 
            toolStripMenuItem43.Name = "toolStripMenuItem43";
            toolStripMenuItem43.Text = "更新情報(&U)...";
            // 
            // panel1
            // 
            panel1.Controls.Add(button3);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(trackBar1);
            panel1.Controls.Add(numericUpDown1);
            panel1.Controls.Add(label18);
            panel1.Dock = DockStyle.Top;
            panel1.Name = "panel1";
            panel1.Size = new Size(552, 48);
            panel1.TabIndex = 2;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(8, 16);
            label18.Name = "label18";
            label18.TabIndex = 0;
            label18.Text = "表示倍率 (%)：";
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new Point(110, 12);
            numericUpDown1.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new Size(64, 23);
            numericUpDown1.TabIndex = 1;
            numericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1.ValueChanged += numericUpDown1_ValueChanged;
            numericUpDown1.Enter += numericUpDown1_Enter;
            // 
            // trackBar1
            // 
            trackBar1.AutoSize = false;
            trackBar1.Location = new Point(180, 10);
            trackBar1.Maximum = 300;
            trackBar1.Minimum = 1;
            trackBar1.Name = "trackBar1";
            trackBar1.Size = new Size(120, 30);
            trackBar1.TabIndex = 2;
            trackBar1.TickStyle = TickStyle.None;
            trackBar1.Value = 1;
            trackBar1.MouseDown += trackBar1_MouseDown;
            trackBar1.MouseUp += trackBar1_MouseUp;
            // 
            // button1
            // 
            button1.Location = new Point(310, 11);
            button1.Name = "button1";
            button1.Size = new Size(56, 26);
            button1.TabIndex = 3;
            button1.Text = "縮小";
            button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Location = new Point(372, 11);
            button2.Name = "button2";
            button2.Size = new Size(56, 26);
            button2.TabIndex = 4;
            button2.Text = "拡大";
            button2.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            button3.Location = new Point(434, 11);
            button3.Name = "button3";
            button3.Size = new Size(110, 26);
            button3.TabIndex = 5;
            button3.Text = "初期倍率";
            button3.UseVisualStyleBackColor = true;
            button3.Click += button3_Click;
            // 
            // panel2
            // 
            panel2.AutoScroll = true;
            panel2.BackColor = SystemColors.ControlDark;
            panel2.Controls.Add(pictureBox1);
            panel2.Dock = DockStyle.Fill;
            panel2.Name = "panel2";
            panel2.Size = new Size(552, 616);
            panel2.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.ContextMenuStrip = contextMenuStrip2;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(100, 50);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            pictureBox1.Resize += pictureBox1_Resize;
            // 
            // contextMenuStrip2
            // 
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { toolStripMenuItem19, toolStripMenuItem20, toolStripMenuItem21, toolStripMenuItem48, toolStripSeparator11, toolStripMenuItem22, toolStripMenuItem23, toolStripSeparator12, toolStripMenuItem24, toolStripMenuItem25, toolStripMenuItem26, toolStripMenuItem27 });
            contextMenuStrip2.Name = "contextMenuStrip2";
            // 
            // toolStripMenuItem19
            // 
            toolStripMenuItem19.Name = "toolStripMenuItem19";
            toolStripMenuItem19.Text = "拡大(&+)";
            // 
            // toolStripMenuItem20
            // 
            toolStripMenuItem20.Name = "toolStripMenuItem20";
            toolStripMenuItem20.Text = "縮小(&-)";
            // 
            // toolStripMenuItem21
            // 
            toolStripMenuItem21.Name = "toolStripMenuItem21";
            toolStripMenuItem21.Text = "ウィンドウに合わせる(&W)";
            // 
            // toolStripMenuItem48
            // 
            toolStripMenuItem48.Name = "toolStripMenuItem48";
            toolStripMenuItem48.Text = "100% 表示(&1)";
            // 
            // toolStripSeparator11
            // 
            toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // toolStripMenuItem22
            // 
            toolStripMenuItem22.Name = "toolStripMenuItem22";
            toolStripMenuItem22.Text = "上下反転(&V)";
            // 
            // toolStripMenuItem23
            // 
            toolStripMenuItem23.Name = "toolStripMenuItem23";
            toolStripMenuItem23.Text = "左右反転(&H)";
            // 
            // toolStripSeparator12
            // 
            toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // toolStripMenuItem24
            // 
            toolStripMenuItem24.Name = "toolStripMenuItem24";
            toolStripMenuItem24.Text = "右へ 90 度回転(&R)";
            // 
            // toolStripMenuItem25
            // 
            toolStripMenuItem25.Name = "toolStripMenuItem25";
            toolStripMenuItem25.Text = "左へ 90 度回転(&L)";
            // 
            // toolStripMenuItem26
            // 
            toolStripMenuItem26.Name = "toolStripMenuItem26";
            toolStripMenuItem26.Text = "180 度回転(&T)";
            // 
            // toolStripMenuItem27
            // 
            toolStripMenuItem27.Name = "toolStripMenuItem27";
            toolStripMenuItem27.Text = "画像の再読み込み(&E)";
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new ToolStripItem[] { toolStripButton17, toolStripSeparator13, toolStripButton16, toolStripSeparator14, toolStripButton15, toolStripSeparator15, toolStripButton18, toolStripSeparator16 });
            toolStrip2.Dock = DockStyle.Bottom;
            toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new Size(552, 25);
            toolStrip2.TabIndex = 1;
            toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButton17
            // 
            toolStripButton17.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton17.Name = "toolStripButton17";
            toolStripButton17.Overflow = ToolStripItemOverflow.Never;
            toolStripButton17.Text = "最初";
            toolStripButton17.Click += toolStripButton17_Click;
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // toolStripButton16
            // 
            toolStripButton16.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton16.Name = "toolStripButton16";
            toolStripButton16.Overflow = ToolStripItemOverflow.Never;
            toolStripButton16.Text = "前へ";
            toolStripButton16.Click += toolStripButton16_Click;
            // 
            // toolStripSeparator14
            // 
            toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // toolStripButton15
            // 
            toolStripButton15.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton15.Name = "toolStripButton15";
            toolStripButton15.Overflow = ToolStripItemOverflow.Never;
            toolStripButton15.Text = "次へ";
            toolStripButton15.Click += toolStripButton15_Click;
            // 
            // toolStripSeparator15
            // 
            toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // toolStripButton18
            // 
            toolStripButton18.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton18.Name = "toolStripButton18";
            toolStripButton18.Overflow = ToolStripItemOverflow.Never;
            toolStripButton18.Text = "最後";
            toolStripButton18.Click += toolStripButton18_Click;
            // 
            // toolStripSeparator16
            // 
            toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // label19
            // 
            label19.Dock = DockStyle.Top;
            label19.Name = "label19";
            label19.Size = new Size(300, 20);
            label19.TabIndex = 0;
            label19.Text = "レイヤー";
            label19.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // listBox1
            // 
            listBox1.Dock = DockStyle.Top;
            listBox1.IntegralHeight = false;
            listBox1.Name = "listBox1";
            listBox1.Size = new Size(300, 110);
            listBox1.TabIndex = 1;
            listBox1.SelectedIndexChanged += listBox1_SelectedIndexChanged;
            // 
            // label20
            // 
            label20.Dock = DockStyle.Top;
            label20.Name = "label20";
            label20.Size = new Size(300, 20);
            label20.TabIndex = 2;
            label20.Text = "EXIF 情報";
            label20.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // listBox2
            // 
            listBox2.Dock = DockStyle.Top;
            listBox2.HorizontalScrollbar = true;
            listBox2.IntegralHeight = false;
            listBox2.Name = "listBox2";
            listBox2.Size = new Size(300, 200);
            listBox2.TabIndex = 3;
            listBox2.SelectedIndexChanged += listBox2_SelectedIndexChanged;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Name = "label1";
            label1.Size = new Size(300, 20);
            label1.TabIndex = 4;
            label1.Text = "ファイル情報";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // listView2
            // 
            listView2.Columns.AddRange(new ColumnHeader[] { Lv2_columnHeader1, Lv2_columnHeader2 });
            listView2.Dock = DockStyle.Fill;
            listView2.FullRowSelect = true;
            listViewGroup1.Header = "ファイル情報";
            listViewGroup1.Name = "Lv2_listViewGroup1";
            listViewGroup2.Header = "画像情報";
            listViewGroup2.Name = "Lv2_listViewGroup2";
            listView2.Groups.AddRange(new ListViewGroup[] { listViewGroup1, listViewGroup2 });
            listView2.Name = "listView2";
            listView2.TabIndex = 5;
            listView2.UseCompatibleStateImageBehavior = false;
            listView2.View = View.Details;
            // 
            // Lv2_columnHeader1
            // 
            Lv2_columnHeader1.Text = "項目";
            Lv2_columnHeader1.Width = 130;
            // 
            // Lv2_columnHeader2
            // 
            Lv2_columnHeader2.Text = "値";
            Lv2_columnHeader2.Width = 200;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1200, 760);
            Controls.Add(splitContainer1);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Controls.Add(statusStrip1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MainMenuStrip = menuStrip1;
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "AVIF WebP Image Viewer";
            FormClosed += Form1_FormClosed;
            Load += Form1_Load;
            KeyDown += Form1_KeyDown;
            Resize += Form1_Resize;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            toolStrip3.ResumeLayout(false);
            toolStrip3.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            contextMenuStrip1.PerformLayout();
            contextMenuStrip2.ResumeLayout(false);
            contextMenuStrip2.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer3).EndInit();
            splitContainer3.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).EndInit();
            ((System.ComponentModel.ISupportInitialize)trackBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
