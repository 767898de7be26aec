/*
 * Shared helpers for the WinForms client: message boxes for information, warning, error and yes/no
 * prompts, form display, combo-box and enum binding, enum parsing and a reflection-based value
 * comparison. Exceptions take one path: MessageBoxError(Exception) starts an upload of the details
 * through AddError without waiting for it, appends a text record to the file at the shared static
 * ErrorLogPath, then shows the message through MessageBoxError(string). ErrorLogPath must be
 * assigned before any exception is reported, because it is both the lock object and the file path,
 * and C# throws when a lock statement is given null.
 */
using MiniERP.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// 工具类
/// </summary>
namespace MiniERP.App_Helper
{
    /// <summary>
    /// All members are static except OpenProgram, which needs an instance.
    /// </summary>
    public class AppUtility
    {
        /// <summary>
        /// Read only by IsExpire; Convert.ToDateTime parses the text with the current culture.
        /// </summary>
        private static DateTime ExpireDate = Convert.ToDateTime("2020-01-01");
       
        public const string ProductName = "MiniERP";
        /// <summary>
        /// 格式化SQL语句
        /// </summary>
        /// <param name="text"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string TransactSQLInjection(string text, int maxLength)
        {
            // Delegates unchanged to StringHelper, so what happens to text and maxLength is
            // decided there.
            return App_Helper.StringHelper.TransactSQLInjection(text, maxLength);
        }
        /// <summary>
        /// 提示对话框
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult MessageBoxInformation(string message)
        {
            // Uses the fixed caption "提示" and the information icon.
            return AppUtility.MessageBoxInformation(message, "提示");
        }
        /// <summary>
        /// 提示对话框
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public static DialogResult MessageBoxInformation(string message, string caption)
        {
            /**
             * 第一个参数是提示内容
             * 第二个参数是对话框标题
             * 第三个参数是按钮样式
             * 第四个参数是图标
             */
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 警告拿对话框
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult MessageBoxWarning(string message)
        {
            return MessageBox.Show(message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// 错误提示框
        /// </summary>
        /// <param name="exc"></param>
        /// <returns></returns>
        public static DialogResult MessageBoxError(Exception exc)
        {
            // The type is compared exactly, so only a WebException itself takes this branch; it is
            // neither uploaded nor logged, and the user sees a fixed network message instead.
            if (exc.GetType() == typeof(System.Net.WebException))
            {
                return AppUtility.MessageBoxError("网络连接异常，请稍后再试。");
            }
            // AddError is async void, so this call returns at its first await; the upload runs on
            // while the file is written and the dialog is shown.
            AddError(new ResponseMessage()
            {
                Message = exc.Message,
                StackTrace = exc.StackTrace,
                ExceptionType = exc.GetType().Name,
                ExceptionMessage= exc.TargetSite.Name

            });
            //写日志
            lock (ErrorLogPath)
            {
                //创建或打开日志文件，向日志文件末尾追加记录
                try
                {
                    // AppendText creates the file when it does not exist; the surrounding lock
                    // keeps threads of this process from interleaving records.
                    StreamWriter sw = File.AppendText(ErrorLogPath);
                    //向日志文件写入内容 
                    System.Diagnostics.StackFrame sf = new System.Diagnostics.StackTrace().GetFrame(1);
                    // Frame 1 is the caller of this method, so the recorded "method name" is in
                    // fact the full name of the caller's class. Any failure while writing is
                    // swallowed below, so logging never prevents the dialog.
                    sw.WriteLine("发生时间：" + DateTime.Now + "\r\n方法名称：" + sf.GetMethod().ReflectedType.FullName + "\r\n错误类型：" + exc.GetType().Name + "\r\n错误信息：" + exc.Message + "\r\n堆栈信息：" + exc.StackTrace + Environment.NewLine);
                    //清空缓冲区 
                    sw.Flush();
                    //关闭流 
                    sw.Close();
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (Exception)
                {
                }
            }
            // The dialog shows the raw exception message, after logging has been attempted.
            return AppUtility.MessageBoxError(exc.Message);
        }
        /// <summary>
        /// 关键字
        /// </summary>
        public static string ErrorLogPath = null;

        //写错误信息
        public static async void AddError(ResponseMessage responseMessage)
        {
            // A null message does nothing.
            if (responseMessage != null)
            {
                try
                {
                    Error error = new Error();
                    error.Message = responseMessage.Message;
                    error.ExceptionType = responseMessage.ExceptionType;
                    error.ExceptionMessage = responseMessage.ExceptionMessage;
                    error.StackTrace = responseMessage.StackTrace;
                    // The four fields are copied into an Error model and posted to
                    // api/Logs/CreateError via ApiHelper.
                    Task<System.Net.Http.HttpResponseMessage> s = ApiHelper.PostAsync<Error>(error, "api/Logs/CreateError", false);
                    // The response is not inspected, and the empty catch swallows any failure, so
                    // reporting never throws back into the UI.
                    await s;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// 错误提示框
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult MessageBoxError(string message)
        {
            // Shows an OK button with the error icon and the caption "错误".
            return MessageBox.Show(message, "错误", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
        /// <summary>
        /// 提出对话框
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult MessageBoxQuestion(string message)
        {
            // Offers Yes and No, so callers test the result against DialogResult.Yes.
            return MessageBox.Show(message, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }



        /// <summary>
        /// 绑定下拉框数据集合
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="list"></param>
        public static void BindComboBox(ComboBox comboBox, List<string> list)
        {
            // Clearing first makes repeated calls replace the items rather than append; a null
            // list throws at the foreach.
            comboBox.Items.Clear();
            foreach (var item in list)
            {
                comboBox.Items.Add(item);
            }
        }
        /// <summary>
        /// 比较两个对象包含的值是否相同
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="oneT"></param>
        /// <param name="twoT"></param>
        /// <returns>True相同</returns>
        public static bool CompareType<T>(T oneT, T twoT)
        {
            bool result = true;
            // Two nulls are equal; exactly one null is unequal.
            if (oneT == null || twoT == null)
            {
                return oneT == null && twoT == null;
            }
            Type type1;
            Type type2;
            type1 = oneT.GetType();
            type2 = twoT.GetType();
            //获取类的属性集合
            if (!type1.Equals(type2))
            {
                // Runtime types must match exactly, so a base instance and a derived instance
                // never compare equal.
                return false;
            }
            // A list's indexer can't be read without an index, so lists are compared item by
            // item; strings and values with Equals, other items by their properties.
            if (oneT is System.Collections.IList)
            {
                var list1 = (System.Collections.IList)oneT;
                var list2 = (System.Collections.IList)twoT;
                if (list1.Count != list2.Count)
                {
                    return false;
                }
                for (int i = 0; i < list1.Count; i++)
                {
                    // For lists [1, 2] and [1, 3], the counts match, index 1 holds ints, and
                    // Equals(2, 3) is false, so the lists differ.
                    bool plain = list1[i] is string || list1[i] is ValueType;
                    if (plain ? !Equals(list1[i], list2[i]) : !CompareType(list1[i], list2[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            // Only public properties are compared; both arrays come from the same Type, so they
            // are paired by index.
            System.Reflection.PropertyInfo[] props1 = type1.GetProperties();
            System.Reflection.PropertyInfo[] props2 = type2.GetProperties();
         
            // A value with no public properties, such as a plain object, compares as unequal even
            // to itself.
            if (!(props1.Length > 0 && props2.Length > 0))
            {
                return false;
            }
            if (!props1.Length.Equals(props2.Length))
            {
                return false;
            }
            for (int i = 0; i < props1.Length; i++)
            {
                string strFieldName = props1[i].Name;
                string strFieldName2 = props2[i].Name;
                object fieldValue1 = props1[i].GetValue(oneT, null);
                object fieldValue2 = props2[i].GetValue(twoT, null);
                // A property counts as plain when its type is a value type or its type name starts
                // with "String"; both sides share the type, so the inner checks agree.
                if (props1[i].PropertyType.IsValueType || props1[i].PropertyType.Name.StartsWith("String"))
                {
                    if (props2[i].PropertyType.IsValueType || props2[i].PropertyType.Name.StartsWith("String"))
                    {
                        if (strFieldName.Equals(strFieldName2))
                        {
                            // Tracing a plain property: both null moves on, only the first null
                            // returns false, both set compare with Equals, and first set with
                            // second null falls through to the final return false.
                            if (fieldValue1 == null)
                            {
                                if (fieldValue2 == null)
                                {
                                    continue;
                                }
                                else
                                {
                                    return false;
                                }
                            }

                            if (fieldValue1 == null)
                            {
                                continue;
                            }
                            if (fieldValue2 != null)
                            {
                                if (fieldValue1.Equals(fieldValue2))
                                {
                                    continue;

                                }
                                return false;
                            }
                            if (fieldValue2 != null)
                            {
                                continue;
                            }
                        }
                        return false;
                    }

                }
                // Other properties recurse, so nested objects and lists go back through the null,
                // type and IList checks; two null references compare equal.
                bool IsTrue = CompareType(fieldValue1, fieldValue2);
                if (!IsTrue)
                {
                    result = IsTrue;
                    // The first mismatching property ends the loop.
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// String转换为枚举类(调用实例：ParseEnum("Color.Red", Color.Red))
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static T ParseEnum<T>(string value, T defaultValue) where T : struct, IConvertible
        {
            // The generic constraint cannot require an enum, so this is checked at run time.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");

            }
            // Null or empty text returns defaultValue without parsing.
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            object obj;
            int intValue;//如果数字转换类型失败，那么当成字符串处理
            // With enum Color { Red = 1 }, "1" becomes int 1, IsDefined succeeds, and Parse("1")
            // yields Red; "Blue" and "red" fail the case-sensitive name check and return
            // defaultValue.
            if (int.TryParse(value, out intValue))
            {
                obj = intValue;
            }
            else
            {
                obj = value;
            }
            if (Enum.IsDefined(typeof(T), obj))
            {
                // The original string is parsed, not obj, so names and numbers both go through
                // Enum.Parse.
                return (T)Enum.Parse(typeof(T), value);
            }
            return defaultValue;
        }

        /// <summary>
        /// 绑定枚举类型
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetDictionaryFromEnum(Type enumType)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            Type typeDescription = typeof(DescriptionAttribute);
            // GetFields also returns the enum's instance field for its underlying value; its type
            // is not an enum, so the check below drops it.
            System.Reflection.FieldInfo[] fields = enumType.GetFields();
            string strText = string.Empty;
            foreach (System.Reflection.FieldInfo field in fields)
            {
                if (field.FieldType.IsEnum)
                {
                    // The first DescriptionAttribute supplies the text; without one, the member
                    // name is used.
                    object[] arrObjects = field.GetCustomAttributes(typeDescription, true);
                    if (arrObjects.Length > 0)
                    {
                        DescriptionAttribute aa = (DescriptionAttribute)arrObjects[0];
                        strText = aa.Description;
                    }
                    else
                    {
                        strText = field.Name;
                    }
                    // Keys are member names, which are unique within an enum, so Add does not meet
                    // duplicates.
                    dic.Add(field.Name, strText);
                }
            }
            return dic;
        }


        /// <summary>
        /// 是否已过期
        /// </summary>
        public static bool IsExpire {
            get {
                // Expiry needs today to be strictly later than ExpireDate, so on that day itself
                // this is still false. The setter ignores every assignment.
                if (DateTime.Today > ExpireDate)
                    return true;//过期
                return false;//没过期
            }
            set { }
        }


        public void OpenProgram(string path)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // The path is handed straight to Process.Start, with no arguments or working directory
            // set.
            startInfo.FileName = path;
            try
            {
                Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception w)
            {
                // Only Win32Exception is reported here; other exception types propagate to the
                // caller.
                MessageBox.Show(string.Format("系统找不到指定的程序文件。\r{0}", w.Message));
            }


        }


        /// <summary>
        /// 公共组件 -- 窗口显示构造方法
        /// </summary>
        /// <param name="f">窗口对象</param>
        public static void FormShow(System.Windows.Forms.Form f)
        {
            try
            {
                // StartPosition is set before Show because it is applied when the form first
                // appears.
                f.StartPosition = FormStartPosition.CenterScreen;
                f.Show();
            }
            catch (Exception ex)
            {
                // Failures are logged and reported through the exception overload rather than
                // rethrown.
                MessageBoxError(ex);
            }
        }

        /// <summary>
        /// 公共组件 -- 窗口显示构造方法 -- 模式对话框窗口
        /// </summary>
        /// <param name="f">窗口对象</param>
        /// <param name="formStartPosition">窗口显示启动的位置</param>
        public static DialogResult FormShowDialog(System.Windows.Forms.Form f, FormStartPosition formStartPosition = FormStartPosition.CenterParent)
        {
            try
            {
                f.StartPosition = formStartPosition;
                // ShowDialog blocks until the form closes and returns the form's DialogResult.
                return f.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBoxError(ex);
                // None tells callers that the dialog could not be shown, as distinct from OK or
                // Cancel.
                return System.Windows.Forms.DialogResult.None;
            }
        }

    }
}
