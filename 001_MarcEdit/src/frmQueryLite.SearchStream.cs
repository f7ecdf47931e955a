/*
 * Runs catalog searches for the query form and loads the server profiles those searches use.
 * SRUSingleSearch builds a query string for an SRU server from the keyword boxes and attribute
 * lists, then fills SlstResults and keeps each raw record in _record. SingleSearchStream sends a
 * PQF query over a Z39.50 connection and returns the matching records joined into one string. Both
 * read the active profile from the shared _DB field, which the LoadDefault overloads fill from the
 * batch configuration file, and both update _jumpto and the Get Next link for paging.
 * SlstResults_DoubleClick copies selected records from _recordlist into the editor, reading back
 * the Windows-1252 byte holding used for stored records.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Zoom.Net;
using Zoom.Net.YazSharp;
using System.Net;

namespace MarcEdit
{
  public partial class frmQueryLite : Form
  {
    /// <summary>
    /// Builds a query for the selected SRU profile, runs it through sru.sru, and appends one result
    /// row per returned record. start is the first record position asked of the server; passing 1
    /// resets paging. When defined_keywords is given it replaces the text boxes: text before a tab
    /// feeds the first term and text after it feeds the second. A value with no tab feeds only the
    /// first term.
    /// </summary>
    private void SRUSingleSearch(int start , string defined_keywords = null, bool b_batch = false)
    {
      string attr1= defined_keywords, attr2="";

      // A profile with no name or host means LoadDefault has not filled _DB, so the method stops
      // before touching the form.
      if (_DB.Name == "" || _DB.Host == "")
      {
        cglobal.mglobal.RaiseError("No database is currently selected."); 
		return;
      }

      // Index 7 of lstAttributes is the separator entry, so it is rejected like a missing
      // selection.
      if (lstAttributes.SelectedIndex == 7)
      {
        cglobal.mglobal.RaiseError("------------------ is not a valid search attribute."); 
        return;
      }

	  lbResults.Text = "";
	  string limit = txtlimitrecords.Text;
	  string searchq="";
	  
	  int ilimit = 0;
	  
	  _record = null;
	  
	  // A non-numeric or zero limit falls through to the configured "limit" setting, which
	  // defaults to 10. When the box does parse, the string limit keeps the box text, and that
	  // text is what the Get Next label shows.
	  if (txtlimitrecords.Text.Length > 0)
	  {
		  try 
		  {
			  ilimit = Convert.ToInt32(txtlimitrecords.Text);
		  }
		  catch {ilimit = 0;};
	  }

	  if (ilimit == 0)
	  {
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"config","limit","10",ref limit);
        ilimit = Convert.ToInt32(limit);
	  }
	  
	  string sText = "Get Next {limit}";
      lnkGetNext.Text = sText.Replace("{limit}", limit) ;
      // Only a fresh search (start 1) clears _jumpto. Later pages keep the offset that the paging
      // check below compares against.
      if (start == 1) { _jumpto = 0; }
	  
      frmStatus _f = new frmStatus();
	    
      if (lstAttributes.SelectedIndex < 0) { return; }

      // Fix Keyword value
      string sKeyword1 = txtKeyword.Text.Trim("\"".ToCharArray());
      // Surrounding double quotes typed by the user are stripped first, so QuoteString gets the
      // bare term. The untrimmed box text is kept separately in attr1/attr2 for raw queries.
      string sKeyword2 = txtKeyword2.Text.Trim("\"".ToCharArray());

      attr1 = txtKeyword.Text;
      attr2 = txtKeyword2.Text;
      
      if (sKeyword1.Trim().Length > 0) { sKeyword1 = QuoteString(sKeyword1); }
      if (sKeyword2.Trim().Length > 0) { sKeyword2 = QuoteString(sKeyword2); }
      
      if (!String.IsNullOrEmpty(defined_keywords))
      {
        if (defined_keywords.IndexOf("\t") > -1)
        {
          // For example, "cats\tdogs" gives a first term of cats and a second of dogs. A blank
          // first half leaves the first text box value in place, but the second half always
          // replaces the second term.
          string[] keywords = defined_keywords.Split("\t".ToCharArray());
          if (keywords[0].Trim().Length > 0) { sKeyword1 = QuoteString(keywords[0]); attr1 = keywords[0]; }
          sKeyword2 = QuoteString(keywords[1]);
          attr2 = keywords[1];
          
        }
        else
        {
          sKeyword1 = QuoteString(defined_keywords);
          attr1 = defined_keywords;
        }
      }

      // The index syntax depends on _DB.Search_Structure: "bath" and "srw" use fixed prefixes, a
      // value containing ';' is a lookup list, and anything else uses plain
      // title/creator/subject/identifier names.
      if (sKeyword1.Trim().Length > 0)
      {
        // Raw (Adv.) sends attr1 exactly as typed, without QuoteString, so the user supplies the
        // whole clause.
        if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString() == "Raw (Adv.)")
        {
          if (!String.IsNullOrEmpty(attr1))
          {
            searchq = attr1;
          }
        }
        else if (_DB.Search_Structure == "bath")
        {
          // In bath mode, Record Number and Keyword both map to bath.any. Any other label is
          // lowercased and used as the index name.
          if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString() == "Record Number" || lstAttributes.Items[lstAttributes.SelectedIndex].ToString() == "Keyword")
          {
            searchq = "bath.any=" +  sKeyword1;
          }
          else
          {
            searchq = "bath." + lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower() + "=" + sKeyword1;
          }
        }
        else if (_DB.Search_Structure == "srw")
        {
          switch (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower()) 
          {
			case "title":
				searchq = "srw.ti=" + sKeyword1;
				break;
			case "author":
				searchq = "srw.au=" + sKeyword1;
				break;
			case "subject":
				searchq = "srw.su=" + sKeyword1;
				break;
			case "record number":
				searchq = "srw.no=" + sKeyword1;
				break;
			case "keyword":
				searchq = "srw.kw=" + sKeyword1;
				break;
			default:
				searchq = "srw.ti=" + sKeyword1;
				break;
          }
        }
        else if (_DB.Search_Structure.IndexOf(";") > -1)
        {
          // Each entry is read as label=index. For example, with
          // "title=dc.title;author=dc.creator" and Title selected, the query becomes dc.title=
          // plus the quoted term. If no entry matches, searchq stays empty, and if several match,
          // the last one wins.
          string[] tSearch = _DB.Search_Structure.Split(";".ToCharArray());

          foreach (string value in tSearch)
          {
            if (value.StartsWith(lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower()))
            {
              searchq = value.Split("=".ToCharArray())[1] + "=" + sKeyword1;
            }
          }
          
        }
        else
        {
          switch (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower()) 
          {
            case "title":
              searchq = "title=" + sKeyword1;
              break;
            case "author":
              searchq = "creator=" + sKeyword1;
              break;
            case "subject":
              searchq= "subject=" + sKeyword1;
              break;
            case "record number":
              searchq = "identifier="  + sKeyword1;
              break;
            default:
              searchq = "title=" + sKeyword1;
              break;
          }  
        }      
        
      }
      
      if (sKeyword2.Trim().Length > 0)
      {
        // The boolean joiner is only added when a first term exists, so a lone second term becomes
        // the whole query.
        if (sKeyword1.Trim().Length > 0)
        {
			int iSelectedIndex = cmbConditional.SelectedIndex;
			// No selection in cmbConditional is treated as the first entry, "and". Index 2 inserts
			// "not", and any other index adds no joiner.
			if (iSelectedIndex == -1) { iSelectedIndex = 0; }
			switch(iSelectedIndex)
			{
               case 0:
                 searchq += " and ";
                 break;
               case 1:
                 searchq += " or ";
                 break;
			   case 2:
				searchq += " not ";
				break;
			   default:
                 break;
			}
        }

        // The second term goes through the same profile-dependent mapping as the first, using
        // lstAttributes2, and is appended after the joiner.
        if (lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString() == "Raw (Adv.)")
        {
          if (!String.IsNullOrEmpty(attr2))
          {
            searchq = searchq + attr2;
          }
        }
        else if (_DB.Search_Structure == "bath")
        {
          if (lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString() == "Record Number" || lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString() == "Keyword")
          {
            searchq = searchq + "bath.any=" + sKeyword2;
          }
          else
          {
            searchq = searchq + "bath." + lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString().ToLower() + "=" + sKeyword2;
          }
        }
        else if (_DB.Search_Structure == "srw")
        {
          switch (lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString().ToLower()) 
          {
			case "title":
				searchq = searchq + "srw.ti=" + sKeyword2;
				break;
			case "author":
				searchq = searchq + "srw.au=" + sKeyword2;
				break;
			case "subject":
				searchq = searchq + "srw.su=" + sKeyword2;
				break;
			case "record number":
				searchq = searchq + "srw.no=" + sKeyword2;
				break;
			case "keyword":
				searchq = searchq + "srw.kw=" + sKeyword2;
				break;
			default:
				searchq = searchq + "srw.ti=" + sKeyword2;
				break;
          }
        }
        else if (_DB.Search_Structure.IndexOf(";") > -1)
        {
          string[] tSearch = _DB.Search_Structure.Split(";".ToCharArray());

          foreach (string value in tSearch)
          {
            if (value.StartsWith(lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString().ToLower()))
            {
              searchq = searchq + value.Split("=".ToCharArray())[1] + "=" + sKeyword2;
            }
          }
          
        }
        else
        {
          switch (lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString().ToLower()) 
          {
            case "title":
              searchq = searchq + "title=" + sKeyword2;
              break;
            case "author":
              searchq = searchq + "creator=" + sKeyword2;
              break;
            case "subject":
              searchq= searchq + "subject=" + sKeyword2;
              break;
            case "record number":
              searchq = searchq + "identifier="  + sKeyword2;
              break;
            default:
              searchq = searchq + "title=" + sKeyword2;
              break;
          }  
        }                   
      }


	  // A new sru.sru object is created for every search, so earlier record sets are not reused
	  // between calls.
	  objSRU = new sru.sru();
      objSRU.RecordSet.Clear();


      _f.TopLevel = true;
	  _f.lbCaption.Text = "Querying database -- Please wait";
      // DoEvents lets the status window paint before the blocking sruQuery call.
      _f.Show();
      Application.DoEvents();
      
      
      objSRU.baseURL = _DB.Host;
      objSRU.Version = _DB.Structure ;
      objSRU.addedHTMLParams = _DB.AddParams ;

		string sProxy = "";

		string sValue = ""; 
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(), "config","proxy","",ref sProxy);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(), "config","auto_detect","0", ref sValue);
		// On Windows with auto_detect set to "1", the proxy comes from a PAC lookup for the host,
		// with the configured proxy passed along. Otherwise the configured proxy is used as is.
		if (cglobal.IsWindows && sValue == "1") 
		{
			sProxy = mglobal.GetProxyForUrlUsingPac ("http://" + _DB.Host, sProxy);
		}
		objSRU.Set_Proxy = sProxy;
        
        // sruQuery gets the query, the start position, the page size and the profile's record
        // syntax, and returns false on failure.
        bool boolResult = objSRU.sruQuery(searchq, start,ilimit, _DB.Syntax);

        cmd_Debug_Search.Visible = true;
        _f.Close();

        if (boolResult == true)
        {
          _record = new List<string>();
          // Paging check, traced for 25 hits with a limit of 10: the first call (_jumpto 0) shows
          // the link because 25 > 10, and the offset becomes 10. The next call shows it because 25
          // > 20, and the offset becomes 20. The call after that hides it because 25 > 30 is
          // false.
          if (Convert.ToInt32(objSRU.RetrievedRecords) > ilimit + _jumpto)
          {
            
            lnkGetNext.Visible=true;
          }
          else {lnkGetNext.Visible=false; }

            // _jumpto advances only when bUpdateJump is set. The new value is the last record
            // position this page covers.
            if (bUpdateJump)
              _jumpto = start - 1 + Convert.ToInt32(ilimit);
          
          
		  for (int i=0; i < objSRU.RecordSet.Count; i++)
		  {
			// The first column is the row count before the add, so numbering is zero-based and
			// continues across pages while the list is not cleared.
			SlstResults.Items.Add((SlstResults.Items.Count).ToString());
            //Title
            

            if ( ((string)objSRU.title[i]).ToLower() == "undefined"
                            && objSRU.MainEntry != null)
            {
                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add((string)objSRU.MainEntry[i]);
            }
            else {
				SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add((string)objSRU.title[i]);
            }
            
            if (isAlma)
            {
                
              // With isAlma set, records containing "(EXLCZ)" are labelled CZ and painted red, and
              // all others are labelled IZ. Without isAlma, the column shows the profile name.
              if(((string)objSRU.RecordSet[i]).IndexOf("(EXLCZ)") > -1)
              {
                  SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("CZ");
                  SlstResults.Items[SlstResults.Items.Count - 1].BackColor = Color.Red;
              }
              else {
                  SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("IZ");
              }
            }
            else
            {
                SlstResults.Items[SlstResults.Items.Count -1].SubItems.Add(_DB.Name);
            }

            //save it
            _record.Add((string)objSRU.RecordSet[i]);
		  }

		  // The label reports how many records this page returned against the server's total hit
		  // count.
		  lbResults.Text = objSRU.RecordSet.Count + " records of " + objSRU.RetrievedRecords + " have been downloaded.";
		  lbResults.Visible = true;
        }
		else
		{
           
			MessageBox.Show("Query Error");
		}

		_f.Close();
	  return;
	}

    /// <summary>
    /// Overwrites one character of the leader in mnemonic text and returns the rejoined text. The
    /// prefix "=LDR  " is six characters, so for position 9 the line keeps its first 6 characters
    /// plus leader positions 0–8, inserts sreplace, and resumes at index 16. Only the first =LDR or
    /// =000 line changes. A longer sreplace lengthens the line, because exactly one character is
    /// dropped.
    /// </summary>
    private string FixLDR(int position, string smarc, string sreplace)
    {
      string[] marcarray = smarc.Split("\n".ToCharArray());

      for (int i = 0; i < marcarray.Length; i++ )
      {
        if (marcarray[i].StartsWith("=LDR") || marcarray[i].StartsWith("=000"))
        {
          marcarray[i] = marcarray[i].Substring(0, "=LDR  ".Length) + marcarray[i].Substring("=LDR  ".Length, position)
                            + sreplace + marcarray[i].Substring(position + "=LDR  ".Length + 1);
          break;
        }

      }
      return String.Join("\n", marcarray);
    }

    /// <summary>
    /// Runs a Z39.50 search for the first selected attribute and returns the records that look like
    /// MARC, concatenated. On any failure it shows a message where one applies, sets bError, and
    /// returns an empty string. _start is a local fixed at 0, so the result always starts at the
    /// first hit, and _jumpto is reset on each call.
    /// </summary>
    private string SingleSearchStream(string search, int ilimit, out bool bError)
    {
      bError = false;
      
      string sHold = "";      
      int _start = 0;
      string tEncode = cmd_encoding.Text;
      // Maps the encoding box to a code page string. "marc8" becomes "0", while an empty box or
      // "utf8" becomes 65001. A non-numeric label keeps the text before its parenthesis: "1250
      // (x)" has '(' at index 5, so Substring(0,4) gives 1250.
      if (tEncode != "" && tEncode.ToLower() != "marc8" && tEncode.ToLower() != "utf8")
      {
        if (!cglobal.mglobal.IsNumeric(tEncode, ""))
        {
          tEncode = tEncode.Substring(0, tEncode.IndexOf("(") - 1).Trim();
        }
      }
      else if (tEncode.ToLower() == "marc8")
      {
        tEncode = "0";
      }
      else
      {
        tEncode = "65001";
      }
      if (_DB.Name == "" || _DB.Host == "")
      {

        MessageBox.Show("No database is currently selected.", "MarcEdit");
        bError = true;
        return "";
      }

      if (lstAttributes.SelectedIndex == 7)
      {
        MessageBox.Show("------------------ is not a valid search attribute.", "MarcEdit");
        bError = true;
        return "";
      }

      lbResults.Text = "";
      string sTotalLimit = txtlimitrecords.Text;
      // A non-numeric limit falls back to 5 here, unlike the configured default used by
      // SRUSingleSearch.
      if (!cglobal.mglobal.IsNumeric(sTotalLimit, "")) { sTotalLimit = "5"; }
      uint limit = Convert.ToUInt32(sTotalLimit);

      string sText = "Get Next {limit}";
      lnkGetNext.Text = sText.Replace("{limit}", sTotalLimit) ;

      if (_start == 0) { _jumpto = 0; }

      if (lstAttributes.SelectedIndex < 0) { bError = true; return ""; }


      try
      {
        // The connection is built from the profile host and port. Credentials are set only when
        // the profile supplies them.
        Connection objYaz = new Connection(_DB.Host, Convert.ToInt32(_DB.Port));
        
        if (!String.IsNullOrEmpty(_DB.Username))
        {
          objYaz.Username = _DB.Username;
        }
        
        if (!String.IsNullOrEmpty(_DB.Password))
        {
          objYaz.Password = _DB.Password;
        }        

        objYaz.DatabaseName = _DB.Database;

        string tHold = "";
        string tProxy = "";
		string title = "";
        cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"config","proxy","",ref tProxy);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"config","auto_detect","0", ref tHold);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"config","title","245", ref title);
        // With auto_detect on, the PAC result replaces the configured proxy and is applied only
        // when not null. Otherwise a non-empty configured proxy is applied.
        if (tHold == "1")
        {
          //Get the autodetected proxy info
          tProxy = mglobal.GetProxyForUrlUsingPac("http://" + _DB.Host, null);
          if (tProxy != null)
          {
            objYaz.Options["proxy"] = tProxy;
          }
        }
        else
		if (tProxy.Length > 0)
		{ 
		  objYaz.Options["proxy"] = tProxy; 
		}

        // When ckUnicode is checked, UTF-8 is asked of the server. The search below clears this
        // option and retries if the first attempt throws.
        if (ckUnicode.Checked) { objYaz.Options["charset"] = "UTF-8"; }

        // USMARC, UKMARC and XML use the library's syntax enum. The other names are passed as the
        // preferredRecordSyntax option, and an unknown syntax is passed through lowercased.
        if (_DB.Syntax.ToLower() == "usmarc") { objYaz.Syntax = RecordSyntax.USMARC; }
		else if (_DB.Syntax.ToLower() == "ukmarc") { objYaz.Syntax = RecordSyntax.UKMARC; }
		else if (_DB.Syntax.ToLower() == "xml") { objYaz.Syntax = RecordSyntax.XML; }
		else if (_DB.Syntax.ToLower() == "opac") {objYaz.Options["preferredRecordSyntax"] = "OPAC";}
		else if (_DB.Syntax.ToLower() == "sutrs") {objYaz.Options["preferredRecordSyntax"] = "SUTRS";}
		else if (_DB.Syntax.ToLower() == "unimarc") {objYaz.Options["preferredRecordSyntax"] = "1.2.840.10003.5.1";}
        else {objYaz.Options["preferredRecordSyntax"] = _DB.Syntax.ToLower(); }
		
		 
		System.Text.StringBuilder sSearch = new System.Text.StringBuilder();
		// The query starts with the use attribute for the selected label. For Raw (Adv.) that is
		// empty, so only the typed PQF text is sent.
		sSearch.Append(GetAttribute1(lstAttributes.Items[lstAttributes.SelectedIndex].ToString()) + " ");
        
        //fix Unicode here
        string query = search;
        // The search text is re-encoded as UTF-8 bytes and read back one byte per character, so a
        // two-byte character such as é becomes two characters in the PQF string.
        byte[] bq = Encoding.UTF8.GetBytes(query);
        query = Encoding.GetEncoding(1252).GetString(bq);

		if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower() == "raw (adv.)")
		{ 
			sSearch.Append(query); 
		}
		else {sSearch.Append("{relation1} \"" + query + "\""); }
		
        // Structure holds '|'-separated relation values: entry 0 for author, 1 for title, 2 for
        // subject and 3 for ISBN/ISSN. Reading a case requires enough entries to be present. For
        // example, with Title, "w|x|y|z" and the term cats, the query becomes @attr 1=4  @attr 4=x
        // "cats".
        if (_DB.Structure.Length > 0)
        {
          string[] sHoldStruct = _DB.Structure.Split("|".ToCharArray());

		  switch (lstAttributes.SelectedIndex)
		  {
            case 0: //Title
              if (sHoldStruct[1].Length > 0) { sSearch.Replace("{relation1}", " @attr 4=" + sHoldStruct[1]); }
              break;
            case 1: //Author
              if (sHoldStruct[0].Length > 0) { sSearch.Replace("{relation1}", " @attr 4=" + sHoldStruct[0]); }
              break;
            case 2: //Subject
              if (sHoldStruct[2].Length > 0) { sSearch.Replace("{relation1}", " @attr 4=" + sHoldStruct[2]); }
              break;
            case 3:	//ISBN
			case 4: //ISSN
              if (sHoldStruct[3].Length > 0) { sSearch.Replace("{relation1}", " @attr 4=" + sHoldStruct[3]); }
              break;
		  }

        }
        
        // Any placeholder left unreplaced (empty entry, other attribute, or no Structure) is
        // removed so it never reaches the server.
        sSearch.Replace("{relation1}", "");
        
        IPrefixQuery objQuery = new PrefixQuery(sSearch.ToString());
        
        IResultSet objResults = null;
        // Only one retry is made, and it runs without the charset option. A second failure
        // propagates to the typed catch blocks below.
        try
        {
          objResults = objYaz.Search(objQuery);
        }
        catch
        {
          objYaz.Options["charset"]  = "";
          objResults = objYaz.Search(objQuery);
        }

        if (_DB.ElementSet.Length != 0) { objResults.Options["elementSetName"] = _DB.ElementSet;  }
        
        uint hits = objResults.Size;
        
        
        uint hrecords = hits;
		
		
        // hits becomes the count to fetch and hrecords keeps the server total. For example, 120
        // hits with a limit of 5 fetches records 0–4 and shows the Get Next link.
        if (hits > limit)
        {
          if (_start > 0) 
		  {
			hits = Convert.ToUInt32(_start) + limit; 
			if (hits <= limit) {lnkGetNext.Visible = false; }
          }
          else  
		  {	
				hits = limit; 
				lnkGetNext.Visible=true;
		  }
        }   

        int aHold = 0;
        
        mengine60.mengine60 _MARCEngine = cglobal.mglobal.CreateMARCEngine();
        string sNormalization = "";
        // The "utfnotation" setting defaults to "kd", which selects FormD. Any other value selects
        // FormC.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "kd", ref sNormalization);
        if (sNormalization == "kd")
        { _MARCEngine.UTFNormalization = System.Text.NormalizationForm.FormD;}
        else { _MARCEngine.UTFNormalization = System.Text.NormalizationForm.FormC; }
        

        if (hrecords > limit) { lbResults.Text = hrecords + " records were located -- " + hits.ToString() + " were retrieved."; }
		else {lbResults.Text = hrecords.ToString() + " records were located -- " + hrecords + " were retrieved."; }
		
		_record = new List<string>();
		for (uint i = Convert.ToUInt32(_start); i < hits; i++)
        {
          // DoEvents lets a UI stop request set _stop. Breaking here keeps the records gathered so
          // far and returns them.
          System.Windows.Forms.Application.DoEvents();
          if (_stop == true)
          {
            break;
          }

          IRecord rec = objResults[i];
          byte[] sDigest = rec.Content;


          string ssRecord = "";
          // Each record is stored in _record as its raw bytes read one per Windows-1252 character.
          // ssRecord separately holds a readable form used to decide what goes into the returned
          // string.
          if (_MARCEngine.RecognizeUTF8(sDigest) == 1)
          {
            ssRecord = Encoding.UTF8.GetString(sDigest);
            _record.Add(Encoding.GetEncoding(1252).GetString(sDigest));
          }
          else if (_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(Encoding.GetEncoding(1252).GetString(sDigest)))
          {
            
            // With ckUnicode checked, MARC records are converted to UTF-8. MARC-8 goes through
            // MarcBreak mode 4. Other code pages are decoded, broken with mode 1, re-encoded, and
            // converted from that code page to UTF-8. Both results then pass through
            // ReadMnemonicString.
            if (ckUnicode.Checked)
            {
              int iLdrPos = 0;
              string sMARC = "";
              byte[] bMARC;


              if (tEncode == "0")
              {
                sMARC = _MARCEngine.MarcBreak(Encoding.GetEncoding(1252).GetString(sDigest), 4, out iLdrPos);
              }
              else
              {
                int iFinal = 0;
                
                string sRecord = "";
                byte[] output, converted;
                try
                {
                  sRecord = _MARCEngine.MarcBreak(Encoding.GetEncoding(Convert.ToInt32(tEncode)).GetString(sDigest), 1, out iFinal);
                }
                catch (Exception x)
                {
                  MessageBox.Show("Error Processing returned record...stopping.\nException: \n" + x.ToString());
                  // A record that cannot be decoded stops the whole run and discards everything
                  // already gathered.
                  bError = true; return "";
                }
                output = Encoding.GetEncoding(Convert.ToInt32(tEncode)).GetBytes(sRecord);
                converted = Encoding.Convert(Encoding.GetEncoding(Convert.ToInt32(tEncode)), Encoding.UTF8, output);
                sMARC = Encoding.UTF8.GetString(converted);
              }
              sMARC =  _MARCEngine.ReadMnemonicString(sMARC, out aHold, 1);
              bMARC = Encoding.UTF8.GetBytes(sMARC);
              
              ssRecord = Encoding.UTF8.GetString(bMARC);

              _record.Add(Encoding.GetEncoding(1252).GetString(bMARC));
            }
            else {
                _record.Add(Encoding.GetEncoding(1252).GetString(sDigest));
                // With _start at 0, the loop index matches the position just added to _record.
                ssRecord = _record[(int)i];
            }
          }
          else {
            
            // recToUTF8
            if (ckUnicode.Checked)
            {
                // Non-MARC records are converted from Windows-1252 to UTF-8 when ckUnicode is
                // checked. Otherwise they are kept as raw bytes.
                string tMARC = "";
                tMARC = Encoding.GetEncoding(1252).GetString(sDigest);
                byte[] output = Encoding.GetEncoding(1252).GetBytes(tMARC);
                byte[] converted = Encoding.Convert(Encoding.GetEncoding(1252), Encoding.UTF8, output);
                ssRecord = Encoding.UTF8.GetString(converted);
                _record.Add(Encoding.GetEncoding(1252).GetString(converted));
            }
            else {
                _record.Add(Encoding.GetEncoding(1252).GetString(sDigest));
                ssRecord = _record[(int)i];
            }
            
          }
          
          // Only records with a MARC syntax or MARC-looking text reach the returned string. Others
          // remain in _record only.
          if (_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(ssRecord))
          {
              sHold += ssRecord;
          
          }

        }


		//returning stack value
		_jumpto = _start + Convert.ToInt32(limit);
		// Disposal happens on the success path; the catch blocks return without reaching this
		// call.
		objYaz.Dispose();
	  }
	  catch (Bib1Exception x)
	  {
		// Bib1 errors
		MessageBox.Show("Search Failed on Server: " + x.Message );
        bError =true;
		return "";

	  }
	  catch (ConnectionTimeoutException x)
	  {
		// Timeout
		MessageBox.Show("Connection has timed out: \n" + x.Message );
        bError = true;
        return "";
	  }
	  catch (ConnectionUnavailableException x)
	  {
		// Down server
		MessageBox.Show("Connection is currently unavailable: \n" + x.Message );
        bError = true;
        return "";
	  }
	  catch (InitRejectedException x)
	  {
		// Failures at the protocol stage
		MessageBox.Show("Init Request Rejected: \n" + x.Message );
        bError = true;
        return "";
	  }
	  catch (InvalidQueryException x)
	  {
		// Failed to use query
		MessageBox.Show("Invalid Query Exception: \n" + x.Message );
        bError = true;
        return "";

	  }
	  catch (QueryException x)
	  {
		MessageBox.Show ("Query Exception (likely and invalid query):\n " + x.Message );	
        bError = true;
        return "";
	  }
	  catch (ZoomImplementationException x)
	  {
		MessageBox.Show("Zoom Implementation exception: \n" + x.Message );
        bError = true;			
        return "";
	  }
      catch (Exception)
      {
          // Any other exception sets bError and returns an empty string without showing a message.
          bError = true; return "";
      }
	  return sHold;
	}

	/// <summary>
	/// Returns the data of the first line whose tag (characters 1–3) equals sField, or "" if none
	/// matches. Lines of 10 characters or fewer are skipped. For =245  10$aTitle, index 10 is just
	/// past the subfield code, so the result is Title.
	/// </summary>
	private string ExtractTitle(string sMARC, string sField)
	{
		sMARC = sMARC.Replace("\r","");
		string [] sArray = sMARC.Split("\n".ToCharArray());
		for (int i = 0; i < sArray.Length; i++)
		{
			if (sArray[i].Length > 10)
			{
				if (sArray[i].Substring (1,3) == sField)
				{
					return sArray[i].Substring (10);
				}
			}
		}
        return "";
	}

	/// <summary>
	/// Maps an attribute label, in any case, to the PQF use-attribute prefix that
	/// SingleSearchStream puts first in the query. Unknown labels get the same attribute as
	/// keyword, and Raw (Adv.) gets none.
	/// </summary>
	private string GetAttribute1(string s)
	{
		switch (s.ToLower())
		{
			case "title":
				return "@attr 1=4";
				
			case "author":
				return "@attr 1=1003";
				
			case "subject":
				return "@attr 1=21";
				
			case "isbn":
				return "@attr 1=7";
				
			case "issn":
				return "@attr 1=8";
				
			case "record number":
				return "@attr 1=12";

			case "keyword":
				return "@attr 1=1016";

			case "raw (adv.)":
				return "";
				
			default:
				return "@attr 1=1016";
		}
	}

    /// <summary>
    /// Loads the ils system profile based off the ILS ID.
    /// </summary>
    /// <param name="iID">ID of the ils system to load</param>
    public void LoadILSSystem(int iID)
    {
        // Replaces the profile list with the single profile for iID and shows its name.
        DB_Array.Clear();
        Current_DB test = LoadDefault(iID);
        lbdbtitle.Text = test.Name;
        DB_Array.Add(test);
    }

    public void LoadDefault()
    {
        // Loads whatever the "current_id" setting names, which may be one id or a ';'-separated
        // list.
        LoadDefault("current_id");
    }
    /// <summary>
    /// Reads the id setting named by sNode (default "0") and fills DB_Array and the title label. A
    /// ';' in the value forces list mode even when barray is false. In list mode, entries that are
    /// not numeric, such as the empty piece after a trailing ';', are skipped.
    /// </summary>
    public void LoadDefault(string sNode, bool barray = false)
	{
		string sHold = "";
		
        lbdbtitle.Text = "";

        cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", sNode, "0", ref sHold);

        if (sHold.IndexOf(";") > -1) { barray = true; }

        if (!barray)
		{
            if(DB_Array != null)
                DB_Array.Clear();
            DB_Array.Clear();
            Current_DB load = LoadDefault(Convert.ToInt32(sHold));
            if (String.IsNullOrEmpty(load.Name.Trim()))
            {
                // A blank profile name leaves the label holding 50 spaces rather than being empty.
                lbdbtitle.Text = " ".PadRight(50);
            }
            else
            {
                lbdbtitle.Text += load.Name;
            }
            DB_Array.Add(load);
		}
		else
		{  
			
            string[] sHoldIDS = null;
            
            if (sHold.IndexOf(";") > -1) { sHoldIDS = sHold.Split(";".ToCharArray()); }
            else
            {
                sHoldIDS = new string[1];
                sHoldIDS[0] = sHold;
            }

            if(DB_Array != null)
                DB_Array.Clear();
            
            for (int i = 0; i < sHoldIDS.Length; i++)
            {

                if (cglobal.mglobal.IsNumeric(sHoldIDS[i], ""))
                {
                    Current_DB hold =  LoadDefault(Convert.ToInt32(sHoldIDS[i]));
                    DB_Array.Add(hold);
                    lbdbtitle.Text += hold.Name + ",";
                }
			
            }
            
            // Names are joined with a trailing comma each, so "A,B," is trimmed to "A,B".
            lbdbtitle.Text = lbdbtitle.Text.TrimEnd(",".ToCharArray());

		}
		
		//done in the form_resize process
		if (lbdbtitle.Width < 100)
		{
			// A label narrower than 100 pixels is widened to fill PSingle, less a 50-pixel margin.
			lbdbtitle.Width = PSingle.Width - 50;
		}
		
		Application.DoEvents();
	}	
	
	/// <summary>
	/// Fills the shared _DB from the service node whose id attribute equals int_id and returns it,
	/// so every caller reads the same field. Unset values take the defaults given: type z39.50,
	/// search syntax "dublin core", timeout 15. The Unicode box and encoding box on the form may
	/// also change.
	/// </summary>
	public Current_DB LoadDefault(int int_id)
	{
		string sHold = "";
		string sPersistant = "";
		string sNum = Convert.ToString(int_id);
        _DB.id = sNum;

		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","name","",ref _DB.Name);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","host","",ref _DB.Host);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","port","",ref _DB.Port);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","database","",ref _DB.Database);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","syntax","",ref _DB.Syntax);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","username","",ref _DB.Username);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","password","",ref _DB.Password);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","persistant","",ref sPersistant);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","type","z39.50", ref _DB.Type);
		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","search_syntax","dublin core", ref _DB.Search_Structure);	
        cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","timeout","15", ref _DB.Timeout);
        cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + sNum + "']", "toUTF8", "0", ref sHold);
        cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + sNum + "']", "addedparams", "", ref _DB.AddParams);
        

        // Only a value of "1" touches the checkbox. Any other value leaves ckUnicode as it was, so
        // an earlier profile's choice can persist.
        if (sHold == "1") { ckUnicode.Checked = true; }

        cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + sNum + "']", "ilscharset", "", ref sHold);
        // A blank ilscharset leaves cmd_encoding unchanged.
        if (sHold.Trim().Length > 0) { cmd_encoding.Text = sHold; }

        // Persistant, Show, Threaded and Pause are true only for "yes" in any case. Missing or
        // other values give false.
        if (sPersistant.ToLower() == "yes") { _DB.Persistant = true; }
          else { _DB.Persistant = false; }

		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","show","",ref sHold);
        if (sHold.ToLower() == "yes") { _DB.Show = true; }
          else { _DB.Show = false; }

		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","threaded","",ref sHold);
        if (sHold.ToLower() == "yes") { _DB.Threaded = true;  }
          else { _DB.Threaded = false; }

		cglobal.cxmlini.BatchGetSettings (cglobal.mglobal.MEBatchPath(),"service[@id='"+ sNum +"']","search_pause","",ref sHold);
        if (sHold.ToLower() == "yes") { _DB.Pause = true; }
          else { _DB.Pause = false; }

        cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + sNum + "']", "structure", "", ref _DB.Structure);
        cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + sNum + "']", "elementset", "", ref _DB.ElementSet);

        // The null check keeps Type usable by the lowercase comparison in SlstResults_DoubleClick.
        if (_DB.Type == null) { _DB.Type = "z39.50"; }

        return _DB; 
	}

	private void PSingle_Paint(object sender, PaintEventArgs e)
	{
		
	}

	/// <summary>
	/// Appends every selected result from _recordlist to the editor. Row i of SlstResults is read
	/// from _recordlist[i]. Without an open editor, it falls back to the view-selected-record
	/// handler.
	/// </summary>
	private void SlstResults_DoubleClick(object sender, EventArgs e)
	{
        int iProcessor = 0;
		if (SlstResults.SelectedIndices.Count > 0)
		{
            if (this.objEdit == null) { viewSelectedRecordToolStripMenuItem_Click(sender, new EventArgs());  return; }

			// p_overwrite stays null until the user is asked, and the question comes up only when
			// the editor already has text. "0" clears the editor and "1" appends. The answer is
			// remembered for later double-clicks.
			if (objEdit.rtxt_Edit.TextLength > 0 && p_overwrite == null)
			{
				if (MessageBox.Show("Append to existing data in the MarcEditor?", "MarcEdit", 
					                            MessageBoxButtons.YesNo) ==  DialogResult.No)
					                            {
				                                   objEdit.rtxt_Edit.ResetText();
												   p_overwrite = "0";
												}
				else {
					p_overwrite = "1";
				}
			}
			if (p_overwrite == "0") 
			{ 
				objEdit.rtxt_Edit.ResetText(); 
			}

            mengine60.mengine60 _Engine = cglobal.mglobal.CreateMARCEngine();
			for (int i = 0; i < SlstResults.Items.Count; i++)
			{
				if (SlstResults.Items[i].Selected)
				{
					// MARC strings are broken into mnemonic text with MarcBreak mode 1. Their
					// Windows-1252 bytes are then read as UTF-8, which reverses the
					// one-byte-per-character storage.
					if (cglobal.mglobal.IsMARCString(_recordlist[i]) || (_DB.Type.ToLower() == "z39.50" && _recordlist[i].IndexOf("record>") == -1)) 
					{
                        if (cglobal.mglobal.IsMARCString(_recordlist[i]))
                        {
                            string tMARC = _Engine.MarcBreak(_recordlist[i], 1, out iProcessor) + Environment.NewLine;

                            byte[] output = Encoding.GetEncoding(1252).GetBytes(tMARC);

                            objEdit.rtxt_Edit.Text += Encoding.UTF8.GetString(output);
                        }

                        else {
                          //try to convert the text
                            byte[] bRecord = Encoding.GetEncoding(1252).GetBytes(_recordlist[i]);
                            // A Z39.50 record with no "record>" markup that is not MARC is still
                            // byte-converted and appended as plain text.
                            objEdit.rtxt_Edit.Text += Encoding.UTF8.GetString(bRecord);
                        }
					}
					else
					{

                        string tMARC = "";

                        // Text containing "record>" is treated as SRU XML and converted by
                        // ProcessSRUText before being appended.
                        if (_recordlist[i].IndexOf("record>") > -1)
                        {
                            tMARC = ProcessSRUText(_recordlist[i], false);
                            objEdit.rtxt_Edit.Text += tMARC;
                        }
                        else
                        {
                            tMARC = _recordlist[i];
                            if (cglobal.mglobal.IsMARCString(_recordlist[i]))
                            {
                                tMARC = _Engine.MarcBreak(_recordlist[i], 1, out iProcessor) + Environment.NewLine; ;


                                byte[] output = Encoding.GetEncoding(1252).GetBytes(tMARC);

                                objEdit.rtxt_Edit.Text += Encoding.UTF8.GetString(output);
                            }
                            else
                            {
                                //try to convert the text
                                byte[] bRecord = Encoding.GetEncoding(1252).GetBytes(_recordlist[i]);
                                objEdit.rtxt_Edit.Text += Encoding.UTF8.GetString(bRecord);
                            }

                        }
                        
					}
				}
			}
			
		}
	}
  }
}
