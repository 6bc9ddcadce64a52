/*
 * Shared helpers for every controller derived from it. ConvertExcel renders a list of objects as
 * an HTML table, and PrepareExcelResult serves that text as an Excel download. The UserInfo
 * property caches the signed-in user in session, and PrepareModel copies it onto view models.
 * Other helpers parse a flat JSON array into hashtables, set the thread culture and translate
 * labels from resources, shift the clock by a "+hhmm" offset, and AES-encrypt text to and from
 * Base64.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Web;
using System.IO;
using BRIDEREX.Models;
using BRIDEREX;


using System.Data;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using BRIDEREX.Models.Dto.BASEINIT;
using System.Threading;
using System.Globalization;
using System.Security.Cryptography;
using System.Resources;
using System.Text.RegularExpressions;


namespace BRIDEREX.Controllers
{
    [HandleError]
    public abstract class BaseController : Controller
    {
        public const int DEFAULT_PAGE_NUM = 1;
        public const int DEFAULT_PAGE_SIZE = 10;

        private const string USER_ACCOUNT_SESSION_KEY = "_user_account_";
        /// <summary>
        /// Reads each item's public property named in columns, in order, into one cell per column;
        /// headers fills only the header cells, so its count need not match. Any failure outside a
        /// cell returns an empty string.
        /// </summary>
        public string ConvertExcel(IList list, string[] headers, string[] columns)
        {
            try
            {
             
                TableStyle ts = new TableStyle();
                ts.BorderStyle = BorderStyle.Dotted;
                ts.BorderColor = Color.Black;
                ts.BorderWidth = Unit.Parse("1px");

                TableItemStyle th = new TableItemStyle();
                th.BackColor = Color.LightGray;
                th.Font.Name = "굴림체";
                th.Font.Size = FontUnit.Parse("9pt");
                th.BorderStyle = BorderStyle.Dotted;
                th.BorderColor = Color.Black;
                th.BorderWidth = Unit.Parse("1px");

                TableItemStyle td = new TableItemStyle();
                td.Font.Name = "굴림체";
                td.Font.Size = FontUnit.Parse("9pt");
                td.BorderStyle = BorderStyle.Dotted;
                td.BorderColor = Color.Black;
                td.BorderWidth = Unit.Parse("1px");

                

                StringWriter sw = new StringWriter();
                HtmlTextWriter htw = new HtmlTextWriter(sw);    

                ts.AddAttributesToRender(htw);
                htw.RenderBeginTag(HtmlTextWriterTag.Table);

                htw.RenderBeginTag(HtmlTextWriterTag.Thead);

                foreach (string header in headers)
                {
                   
                    // AddAttributesToRender applies to the next tag rendered, so it must run
                    // before every RenderBeginTag; header cells sit directly in THEAD with no row.
                    th.AddAttributesToRender(htw);
                    htw.RenderBeginTag(HtmlTextWriterTag.Th);
                    htw.Write(header);
                    htw.RenderEndTag(); // TH 
                }

                htw.RenderEndTag(); // THEAD

                htw.RenderBeginTag(HtmlTextWriterTag.Tbody);

                foreach (object item in list)
                {
                    htw.RenderBeginTag(HtmlTextWriterTag.Tr);
                    foreach (string column in columns)
                    {
                        td.AddAttributesToRender(htw);
                        htw.RenderBeginTag(HtmlTextWriterTag.Td);

					    try
					    {
						    // A missing property makes GetProperty return null and the call throw,
						    // caught below to leave the cell empty; a null value formats as "".
						    // Values are HTML-encoded, so "a<b" becomes "a&lt;b".
						    htw.WriteEncodedText(String.Format("{0}", item.GetType().GetProperty(column).GetValue(item, null)));
					    }
					    catch (Exception e)
					    {
						    htw.Write("");
					    }
                    	htw.RenderEndTag(); // TD
                    }
                    htw.RenderEndTag(); // TR
                }

                htw.RenderEndTag(); // TBODY

                htw.RenderEndTag(); // TABLE

                return sw.ToString();
            }
            catch (Exception e)
            {
                return "";
            }
        }
       

 
        /// <summary>
        /// The name is URL-encoded as UTF-8 and '+' becomes %20, so "my report.xls" is sent as
        /// my%20report.xls. Headers go straight onto Response, while the body travels in the
        /// returned ContentResult.
        /// </summary>
        public ContentResult PrepareExcelResult(string fileName, string content)
        {
            Response.ClearContent();

            Response.AppendHeader("content-disposition", "attachment; filename=" + HttpUtility.UrlEncode(fileName, new System.Text.UTF8Encoding()).Replace("+", "%20"));
            
            Response.Buffer = true;
            Response.Charset = string.Empty;
            
            ContentResult cResult = new ContentResult();
            cResult.ContentType = "application/ms-excel";
            cResult.Content = content;
            cResult.ContentEncoding = System.Text.Encoding.UTF8;
            return cResult;
        }
        protected virtual BaseModel PrepareModel(BaseModel model)
        {
            model.UserInfo = this.UserInfo;
            return model;
        }

        /// <summary>
        /// The first read in a session looks the user up by the authenticated name and stores the
        /// result under "_user_info_". A null result is stored as well, so every later read repeats
        /// the lookup.
        /// </summary>
        protected UserInfo UserInfo
        {
            get
            {
                UserInfo userInfo = Session["_user_info_"] as UserInfo;
                if (userInfo == null)
                {
                    userInfo = UserInfoManager.Instance().GetUserInfo(User.Identity.Name);
                    Session["_user_info_"] = userInfo;
                }
                return userInfo;
            }
            set
            {
                Session["_user_info_"] = value;
            }
        }

        public string GetCompanyCode(string deptCode)
        {
            return UserInfoManager.Instance().GetCompanyCode(deptCode);
        }
        

        /// <summary>
        /// Splits by text, not by a JSON parser. "[{"a":1},{"b":"x,y"}]" loses its brackets and
        /// splits at "},{"; the braces are then dropped, giving {"a"→1} and {"b"→"x,y"}. Quotes
        /// stay on keys and string values, and empty input yields one empty table.
        /// </summary>
        public ArrayList ConverterJsonText(string jsonText)
        {
            ArrayList aList = new ArrayList();
            jsonText = jsonText.Trim().TrimStart('[').TrimEnd(']');
            foreach (string obj in jsonText.Split(new string[] { "},{" }, StringSplitOptions.None)){
                string _obj = obj.Replace("{","");
                        _obj = _obj.Replace("}","");

                // Commas inside quoted values don't split the object.
                string[] obj_arr = Regex.Split(_obj, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");


                Hashtable objData = new Hashtable();

                foreach(string data in obj_arr)
                {
                    // Splitting at the first colon only keeps "12:30" whole. A piece with no colon
                    // is skipped, and a repeated key in one object makes Hashtable.Add throw.
                    string[] keyValue = data.Split(new char[] { ':' }, 2);
                    if (keyValue.Length < 2) continue;
                    string arrayColumn = keyValue[0];
                    string arrayItem = keyValue[1];
                    objData.Add(arrayColumn, arrayItem);
                }

                aList.Add(objData);

            }

            return aList;
        }
        /// <summary>
        /// A null or empty name falls back to "ko-KR". CreateSpecificCulture turns a neutral name
        /// such as "en" into a specific culture for formatting; the UI culture, which drives
        /// resource lookup, takes the name as given.
        /// </summary>
        public void setLanguage(string strCulture) {
            if (strCulture == null) strCulture = "ko-KR";
            if (strCulture.Equals("")) strCulture = "ko-KR"; 

            //thread 고정방법
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(strCulture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(strCulture);

            Resources.Resource.ResourceManager.GetResourceSet(new CultureInfo(strCulture), true, false);
        }
		
        /// <summary>
        /// Replaces each CodeName with resource "KEY_"+CodeName in the user's DefCulture when one
        /// exists; names with no resource stay. The list is changed in place and the same instance
        /// returned.
        /// </summary>
        public IList<BASEINITDto> getLanguageItems(IList<BASEINITDto> list)
        {
            int cnt = 0;
            foreach (BASEINITDto dto in list)
            {
                string str = Resources.Resource.ResourceManager.GetString("KEY_" + dto.CodeName, new System.Globalization.CultureInfo(UserInfo.DefCulture));
                if (str != null) list[cnt].CodeName = str;
                cnt++;
            }
            return list;
        }

		public string getLanguageItem(string param)
		{
				
			// Without a culture argument, this looks up the thread's current UI culture as set by
			// setLanguage; a missing key returns the parameter itself.
			string str = Resources.Resource.ResourceManager.GetString("KEY_" + param);
			if(str == null) str = param;
			return str;
            
		}


        /// <summary>
        /// Subtracts nine hours from server time, then applies defTime as a sign plus hhmm. For
        /// "+0530" the sign prefixes both parts, giving "+05" and "+30", so 5 h 30 min are added;
        /// "-0230" subtracts 2 h 30 min. Null or "+0000" skips the shift.
        /// </summary>
        public string getLocalTimeString(string defTime, string type = null)
        {
            string str = "";
            if (type == null) type = "yyyy-MM-dd HH:mm:ss.fff";



            DateTime now = DateTime.Now;
            now = now.AddHours(-9);
            str = now.ToString(type);

            if (defTime != null && !defTime.Equals("+0000"))
            {
                string strCalc = defTime.Substring(0, 1);
                string strHour = strCalc + defTime.Substring(1, 2);
                string strMinute = strCalc + defTime.Substring(3, 2);

                now = now.AddHours(double.Parse(strHour));
                now = now.AddMinutes(double.Parse(strMinute));
                str = now.ToString(type);
            }
            return str;
        }

        public DateTime getLocalTime(string defTime)
        {
            DateTime now = DateTime.Now.AddHours(-9);

            if (defTime != null && !defTime.Equals("+0000"))
            {
                string strCalc = defTime.Substring(0, 1);
                string strHour = strCalc + defTime.Substring(1, 2);
                string strMinute = strCalc + defTime.Substring(3, 2);

                now = now.AddHours(double.Parse(strHour)).AddMinutes(double.Parse(strMinute));
            }
            return now;
        }


        /// <summary>
        /// Null returns null, and empty also returns null. The text is taken as UTF-16. A 32-byte
        /// key and a 16-byte IV are drawn in turn from PasswordDeriveBytes, salted with the ASCII
        /// digits of the key's length, so a 16-character key gives salt "16".
        /// </summary>
        public string AESEncrypt128(string Input, string key)
        {
            if (Input == null) return Input;
            if (Input.Equals("")) return null;

            try
            {
                RijndaelManaged aes = new RijndaelManaged();
                byte[] plainText = System.Text.Encoding.Unicode.GetBytes(Input);
                byte[] bSalt = System.Text.Encoding.ASCII.GetBytes(key.Length.ToString());
                PasswordDeriveBytes secretKey = new PasswordDeriveBytes(key, bSalt);

                ICryptoTransform encryptor = aes.CreateEncryptor(secretKey.GetBytes(32), secretKey.GetBytes(16));

                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, encryptor, CryptoStreamMode.Write);

                cStream.Write(plainText, 0, plainText.Length);
                // Writes the padded final block; without it the output would be cut short.
                cStream.FlushFinalBlock();

                byte[] cipherBytes = mStream.ToArray();
                mStream.Close();
                cStream.Close();
                return Convert.ToBase64String(cipherBytes);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Reverses AESEncrypt128 with the same derivation and key string. Any failure, such as
        /// non-Base64 input or a wrong key, returns the input unchanged.
        /// </summary>
        public string AESDecrypt128(string Input, string key)
        {
            if (Input == null) return Input;
            if (Input.Equals("")) return null;

            try
            {
                RijndaelManaged aes = new RijndaelManaged();
                byte[] encryptedData = Convert.FromBase64String(Input);
                byte[] bSalt = System.Text.Encoding.ASCII.GetBytes(key.Length.ToString());

                PasswordDeriveBytes secretKey = new PasswordDeriveBytes(key, bSalt);
                ICryptoTransform decryptor = aes.CreateDecryptor(secretKey.GetBytes(32), secretKey.GetBytes(16));

                MemoryStream mStream = new MemoryStream(encryptedData);
                CryptoStream cStream = new CryptoStream(mStream, decryptor, CryptoStreamMode.Read);

                // Plaintext is never longer than the padded ciphertext, so this buffer holds it;
                // only the count Read reports is decoded.
                byte[] plainText = new byte[encryptedData.Length];

                int plainTextLength = cStream.Read(plainText, 0, plainText.Length);
                mStream.Close();
                cStream.Close();

                return System.Text.Encoding.Unicode.GetString(plainText, 0, plainTextLength);
            }
            catch (Exception e)
            {
                return Input;
            }
        }
    }
}
