/*
 * Groups helpers that turn values into SQL literal text, classify and convert input, and run a
 * character substitution cipher. The cipher needs an instance made with the bool constructor,
 * which fills Matrix and the rotation table both Encrypt overloads read; the parameterless
 * constructor leaves Matrix unset. Encrypt keeps its output in instance fields that it clears at
 * the start of each call. GetTypeName chains the Is* checks in a fixed order.
 */
using System;

namespace ClassPub
{
    public class ShareFunction
    {
        private const string CodeKey = "CNTO";
        private string mov1;
        private string mov2;
        private string Matrix;
        private string EncryptString;
        private string EncryptLetter;
        /// <summary>
        /// Row n is Matrix shifted left by n, so it starts with Matrix[n] and holds Matrix[(c+n)
        /// mod length] at column c; only rows 0 through Matrix.Length-2 are filled.
        /// </summary>
        private string[] strEncryptlist = new string[97];

        #region structure
        /// <summary>
        /// IsEncrypt is never read; calling this overload is what builds the table.
        /// </summary>
        public ShareFunction(bool IsEncrypt)
        {            
            int i = 0;
            int j = 0;

            Matrix = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ 1234567890~!@#$%^&*()?;:.\',[]{}\\/_+=";
            strEncryptlist[0] = Matrix;


            // Each row is the previous one with its first character moved to the end; the bound
            // stops one row short of a full cycle, matching the k bound in Encrypt.
            for (i = 1; i < Matrix.Length - 1; i++)
            {
                mov1 = strEncryptlist[j].Substring(0, 1);
                mov2 = strEncryptlist[j].Substring(1);
                strEncryptlist[i] = mov2 + mov1;
                j++;
            }            
        }

        public ShareFunction()
        {           
        }
        #endregion

        #region 編碼
        /// <summary>
        /// For an input character at column c of Matrix, the row whose column c holds the current
        /// key character supplies its first character as output. Example: first input 'b' (c=1)
        /// with key 'C' (index 28) matches row 27, so 'B' is emitted.
        /// </summary>
        public string Encrypt(string Value)
        {
            EncryptString = "";
            EncryptLetter = "";            
            int i = 0;
            int j = 0;
            int k = 0;
            string EncryptSour = "";
            string EncryptKey = "";
            int strMartix = 0;
            j = 1;
            //Encode
            for (i = 0; i <= Value.Length - 1; i++)
            {
                EncryptSour = Value.Substring(i, 1);
               
                // A character not in Matrix gives -1 here, and the Substring(-1, 1) below then
                // throws ArgumentOutOfRangeException.
                strMartix = Matrix.IndexOf(EncryptSour, 0);
                EncryptKey = CodeKey.Substring(j - 1, 1);

                // EncryptKey stays fixed during this scan, so at most one row matches; if the
                // matching row would be Matrix.Length-1, which is not built, that character emits
                // nothing.
                for (k = 0; k < Matrix.Length - 1; k++)
                {
                    if (strEncryptlist[k].Substring(strMartix, 1) == EncryptKey)
                    {
                        EncryptLetter = strEncryptlist[k].Substring(0, 1);
                        EncryptString = EncryptString + EncryptLetter;
                    }
                    // j advances once per row scanned, not once per character, and stays between 1
                    // and CodeKey.Length-1; this count picks the key for the next character.
                    j++;
                    if (j > CodeKey.Length - 1) j = 1;                   
                }
            }
            return EncryptString;
        }

        /// <summary>
        /// Applies the same substitution to the characters of Value.ToString() and parses the
        /// emitted text back as a double.
        /// </summary>
        public double Encrypt(double Value)
        {
            EncryptString = "";
            EncryptLetter = "";            
            int i = 0;
            int j = 0;
            int k = 0;
            string EncryptSour = "";
            string EncryptKey = "";
            int strMartix = 0;
            j = 1;
            //Encode
            for (i = 0; i <= Value.ToString().Length - 1; i++)
            {
                EncryptSour = Value.ToString().Substring(i, 1);
                               
                strMartix = Matrix.IndexOf(EncryptSour, 0);
                EncryptKey = CodeKey.Substring(j - 1, 1);

                for (k = 0; k < Matrix.Length - 1; k++)
                {
                    if (strEncryptlist[k].Substring(strMartix, 1) == EncryptKey)
                    {
                        EncryptLetter = strEncryptlist[k].Substring(0, 1);
                        EncryptString = EncryptString + EncryptLetter;
                        
                    }
                    j++;
                    if (j > CodeKey.Length - 1) j = 1;

                }
            }
            return double.Parse(EncryptString);
        }
        #endregion

        ////取得型別
        public string GetTypeName(Object Value)
        {
            // Order decides the tag: a value passing several checks gets the first one, and a
            // value failing all of them is still tagged STRING.
            if (IsDate(Value))
            {
                return "DATE";
            }
            else if (IsNumeric(Value))
            {
                return "NUMERIC";
            }
            else if (Isbool(Value))
            {
                return "BOOL";
            }
            else if (IsString(Value))
            {
                return "STRING";
            }
            return "STRING";
        }

        /// <summary>
        /// Splits on '/' or, when no '/' appears after the first character, on '-', and needs
        /// exactly three parts that each pass IsNumeric. Text with neither separator leaves DT
        /// null; that exception, like one from a null Value, is caught and reported as false.
        /// </summary>
        public bool IsDate(object Value)
        {
            string[] DT = null;
            try
            {
                if (Value.ToString().IndexOf("/") > 0)
                {
                    DT = Value.ToString().Split(char.Parse("/"));
                }
                else if (Value.ToString().IndexOf("-") > 0)
                {
                    DT = Value.ToString().Split(char.Parse("-"));
                }

                if (DT.Length != 3)
                {
                    return false;
                }
                else
                {
                    if (!(IsNumeric(DT[0]) && IsNumeric(DT[1]) && IsNumeric(DT[2])))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        ////判斷是否為數值型態
        public bool IsNumeric(Object Value)
        {
            // Only the first character decides, because the loop returns on it: true when it is a
            // digit and Value is not a string. So the double 3.5 is numeric, while the string
            // "35", the int -2 and empty text are not.
            string Str = Value.ToString();
            char[] Array = Str.ToCharArray();
            for (int i = 0; i <= Array.Length - 1; i++)
            {                
                if (char.IsNumber(Array[i]))
                {
                    if (Value.GetType().Name != "String")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }                
            }
            return false;
        }

        ////判斷是否為Boolean型態
        public bool Isbool(Object Value)
        {
            // Matches "true" or "false" in any letter case; a null Value throws inside the try and
            // yields false.
            try
            {
                if (Value.ToString().ToUpper() == "FALSE" || Value.ToString().ToUpper() == "TRUE")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        ////判斷是否為字串型態   
        public bool IsString(object Value)
        {
            // Passes values whose runtime type is named String; null is caught and yields false.
            try
            {
                if (Value.GetType().Name == "String")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
 
        //Value在進行SQL轉換時轉為Values值
        public Object GetValueConvert(Object Value, string Type)
        {
            // S and D quote the text with inner quotes doubled, so it's becomes 'it''s'. N gives a
            // double, and B gives "1" or "0". Empty text or a zero number becomes the unquoted
            // word null, and an unknown code returns C# null.
            Object Values = Value;
            Object Values1 = null;
            switch (Type)
            {
                case "S":
                    if (Values.ToString().ToUpper() != "")
                    {
                        Values1 = "\'" + Values.ToString().Replace("\'", "\'\'") + "\'";
                    }
                    else
                    {
                        Values1 = "null";
                    }
                    break;
                case "N":
                    // int.Parse gates the value, so only whole-number text gets through: "7" gives
                    // 7.0, "0" gives "null", and "2.5" throws FormatException.
                    if (int.Parse(Values.ToString()) != 0)
                    {
                        Values1 = double.Parse(Values.ToString());
                    }
                    else
                    {
                        Values1 = "null";
                    }
                    break;
                case "D":
                    if (Values.ToString().ToUpper() != "")
                    {
                        Values1 = "\'" + Values.ToString().Replace("\'", "\'\'") + "\'";
                    }
                    else
                    {
                        Values1 = "null";
                    }
                    break;
                case "B":
                    if (bool.Parse(Values.ToString()))
                    {
                        Values1 = "1";
                    }
                    else
                    {
                        Values1 = "0";
                    }
                    break;
            }
            return Values1;
        }
        //Value在進行SQL轉換時轉為Values值(Double)
        public double ConvertNullDouble(string Value)
        {
            // Null or empty text gives 0; other text goes to double.Parse and throws if it is not
            // a number.
            if (Value == "" || Value == null)
            {
                return 0;
            }
            else
            {
                return double.Parse(Value);
            }            
        }
        //Value在進行SQL轉換時轉為Values值(Decimal)
        public static decimal ConvertNullDecimal(string Value)
        {
            if (Value == "" || Value == null)
            {
                return 0;
            }
            else
            {
                return decimal.Parse(Value);
            }
        }
        //Value在進行SQL轉換時轉為Values值(Int)
        public int ConvertNullInt(string Value)
        {
            if (Value == "" || Value == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(Value);
            }
        }

        /// <summary>
        /// Same behaviour as ConvertNullInt, callable without an instance.
        /// </summary>
        public static int ConvertNullInt32(string Value)
        {
            if (Value == "" || Value == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(Value);
            }
        }
        //Value在進行SQL轉換時轉為Values值(Date)
        public Object ConvertNullDate(string Value)
        {
            // Empty input maps to DBNull.Value; other text is parsed and returned as a string
            // re-formatted in the current culture, not as a DateTime.
            if (Value == "" || Value == null)
            {
                return System.DBNull.Value;
            }
            else
            {
                return DateTime.Parse(Value).ToString();
            }
        }

        //回傳星期對應的日期位移
        public int GetDayInWeek(DayOfWeek dt)
        {
            // Gives the days to add to a date on that weekday to reach the Sunday strictly before
            // it: Wednesday gives -3, and Sunday gives -7, a full week back.
            int num = 0;
            switch (dt)
            {
                case DayOfWeek.Monday:
                    num = -1;
                    break;
                case DayOfWeek.Tuesday:
                    num = -2;
                    break;
                case DayOfWeek.Wednesday:
                    num = -3;
                    break;
                case DayOfWeek.Thursday:
                    num = -4;
                    break;
                case DayOfWeek.Friday:
                    num = -5;
                    break;
                case DayOfWeek.Saturday:
                    num = -6;
                    break;
                case DayOfWeek.Sunday:
                    num = -7;
                    break;
            }

            return num;
        }

        //判斷檔案是否存在
        public bool IsExistFile(string FileName)
        {
            // Exists is false when the path names a directory, and an empty FileName makes the
            // FileInfo constructor throw ArgumentException.
            System.IO.FileInfo File = new System.IO.FileInfo(FileName);
            if (File.Exists)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
