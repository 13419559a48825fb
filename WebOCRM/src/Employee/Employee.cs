/*
 * Holds one employee's profile as loaded from the employee table, and runs queries and updates on
 * that table through a new ClassPub.OLEDBonline.OperationClass opened per call. Login fills the
 * public fields from the matching row, and the Get methods return those fields, so they read null
 * or zero until Login or the code constructor sets them. Each query builds its SQL text by
 * concatenation, passing values through SqlText first. GetRightCode, GetCss and the two password
 * methods work from parameters and leave the profile fields untouched.
 */
using System;

namespace WebOCRM.Employee
{
    public class Employee
    {
        #region Variables

       public string EmployeeCode;
       public string Name;
       public string RightCode;
       public string RoleCode;
       public string Department;
       public string Css;
       

       public int PageSizeB;
       public int PageSizeS;

       public string NavType;

        
        /// <summary>
        /// Shared by Login, GetRightCode and GetCss; each call overwrites it with its own
        /// statement.
        /// </summary>
        private string Sql;
        #endregion
        #region Get 方法

        public string GetEmployeeCode()
        {
            return EmployeeCode;
        }

        public string GetEmployeeCss()
        {
            return Css;
        }

        public int GetEmployeePageSizeB()
        {
            return PageSizeB;
        }

        public int GetEmployeePageSizeS()
        {
            return PageSizeS;
        }

        public string GetEmployeeNavType()
        {
            return NavType;
        }
        public string GetRoleCode()
        {
            return RoleCode;
        }
        public Employee()
        {
        }
        public Employee(string EmployeeCode)
        {
            this.EmployeeCode = EmployeeCode;
        }
        #endregion
        #region Operations

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal, e.g. O'Neil
        /// becomes O''Neil; null passes through and concatenates as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int Login(string strUserName, string strPassWord)
        {
            Sql = "SELECT * FROM Melvovex_StarCRM_Employee WHERE DeleteFlag='N' AND Melvovex_StarCRM_Name='" + SqlText(strUserName) + "' AND PassWord='" + SqlText(strPassWord) + "'";
            using (ClassPub.OLEDBonline.OperationClass DB = new ClassPub.OLEDBonline.OperationClass(true, true, false))
            {

                System.Data.OleDb.OleDbDataReader dr = DB.GetDataReader(Sql);


                // With several matching rows the last one wins; with none, every field keeps its
                // previous value. Convert.ToInt32 throws on an empty page-size column.
                while (dr.Read())
                {
                    RightCode = dr["RightCode"].ToString();
                    RoleCode = dr["RoleCode"].ToString();
                    EmployeeCode = dr["Melvovex_StarCRM_Id"].ToString();
                    Name = dr["Melvovex_StarCRM_Name"].ToString();
                    Department = dr["Melvovex_StarCRM_Department"].ToString();
                    Css = dr["Css"].ToString();
                    PageSizeB = Convert.ToInt32(dr["PageSizeB"].ToString());
                    PageSizeS = Convert.ToInt32(dr["PageSizeS"].ToString());
                    NavType = dr["NavType"].ToString();
                }
                // Returns 0 when RightCode is empty or null, otherwise the employee id as an int,
                // which throws if that id is not numeric. A reused instance keeps an earlier
                // login's RightCode, so a failed match can still return the old id.
                return ((RightCode == "" | RightCode == null) ? 0 : int.Parse(EmployeeCode));
                
            }
        }
        public int GetRightCode(string EmployeeCode)
        {
            Sql = "SELECT RightCode FROM Melvovex_StarCRM_Employee WHERE DeleteFlag='N' AND Melvovex_StarCRM_Id='" + SqlText(EmployeeCode) + "' ";
            using (ClassPub.OLEDBonline.OperationClass DB = new ClassPub.OLEDBonline.OperationClass(true, true, false))
            {

                System.Data.OleDb.OleDbDataReader dr = DB.GetDataReader(Sql);


                // Stays 0 when no row matches; a row with an empty RightCode makes int.Parse
                // throw.
                int RightCode = 0;
                while (dr.Read())
                {
                    RightCode = int.Parse(dr["RightCode"].ToString());
                }
                return RightCode;
            }
        }
        public string GetCss(string EmployeeCode)
        {
            Sql = "SELECT * FROM Melvovex_StarCRM_Employee WHERE DeleteFlag='N' AND Melvovex_StarCRM_Id='" + SqlText(EmployeeCode) + "' ";
            using (ClassPub.OLEDBonline.OperationClass DB = new ClassPub.OLEDBonline.OperationClass(true, true, false))
            {

                System.Data.OleDb.OleDbDataReader dr = DB.GetDataReader(Sql);


                // Empty string is the result when no undeleted row has this id.
                string Css = "";
                while (dr.Read())
                {
                    Css = dr["Css"].ToString();
                }
                return Css;
            }
        }
        /// <summary>
        /// The old password is part of the WHERE clause, so a wrong old password matches no row and
        /// nothing changes.
        /// </summary>
        public string EmployeePassWordChange(string strEmployeeCode, string strOldPassWord, string strNewPassWord)
        {
            string strSql = "UPDATE Melvovex_StarCRM_Employee SET Password='"
            + SqlText(strNewPassWord) + "' WHERE "
            + "Melvovex_StarCRM_Id='" + SqlText(strEmployeeCode) + "' AND Password='" + SqlText(strOldPassWord) + "'";
            using (ClassPub.OLEDBonline.OperationClass DB = new ClassPub.OLEDBonline.OperationClass(true, true, false))
            {
                // A zero result from ExcuteSql yields the message that the old password was wrong
                // and was not changed; anything else yields the success message.
                return DB.ExcuteSql(strSql) == 0 ? "原密码不正确，没有更改密码！" : "您已成功更改了信息！";

            }
        }

        public bool CanLogin(string RightCode)
        {
            // Throws on null or non-numeric input; "3" gives true, "0" or "-1" gives false.
            if (int.Parse(RightCode) > 0)
            {
                return true;
            }
            else
            {
                return false;

            }

        }

        /// <summary>
        /// Runs the same kind of update as EmployeePassWordChange but discards ExcuteSql's result.
        /// </summary>
        public string ChangePassword(string EmployeeCode,string OldPassword, string Newpassword)
        {
            string str = "UPDATE Melvovex_StarCRM_Employee SET Password='"
                + SqlText(Newpassword) + "' WHERE Password='" + SqlText(OldPassword) + "' and Melvovex_StarCRM_Id='" + SqlText(EmployeeCode) + "'" ;
            using (ClassPub.OLEDBonline.OperationClass DB = new ClassPub.OLEDBonline.OperationClass(true, true, false))
            {
                DB.ExcuteSql(str);
                // Returns the built statement text, whether or not any row was updated.
                return str;

            }

        }
        #endregion
    }
}
