using System;

using System.Collections.Generic;
using System.Data;
using System.Reflection;
namespace Smis.Core
{
    /// <summary>
    ///     对象格式化。可以通过对象的某些方面组成一个字符串.
    /// </summary>
    /// <example>
    ///      ObjectFormater sub = new ObjectFormater("EntityLibrary","EntityLibrary.BasicInfo.DeptInfo","<./>SID/<-:>name/");
    ///     sub.Format(dept);
    /// </example>
    public class ObjectFormater
    {
        private Type entityClass;
        private Dictionary<string, PropertyInfo> propertyList;
        private string[] ruleTexts;
        private string formatStr;
        /// <summary>
        ///   构造格式化类.format中的非特殊字符串必须为属性的名称.如果要输出一个字符串,请加上前缀'-'.例如"-1班级"
        /// </summary>
        public ObjectFormater(string assemblyName,string objectTypeName, string format,params string [] splitText)
        {
            try
            {
                // A failed load is only printed. A failed load, or a type name the assembly does
                // not have, leaves entityClass null, and then the property lookups below throw
                // unless every token is literal.
                Assembly asm = Assembly.Load(assemblyName);
                this.entityClass = asm.GetType(objectTypeName);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            ruleTexts = format.Split(splitText, StringSplitOptions.RemoveEmptyEntries);

            propertyList = new Dictionary<string, PropertyInfo>();
            int i = 0;
            formatStr = "";
            foreach (string str in ruleTexts)
            {
                formatStr += "{" + string.Format("{0}", i++) + "}";
                // Each property name is looked up once here. A name used twice makes Add throw,
                // and a name the type lacks is stored as null and only shows up when Format runs.
                if (!str.StartsWith("-")) propertyList.Add(str, this.entityClass.GetProperty(str));
            }
        }

        /// <summary>
        ///  对指定的对象按照构造函数定义的格式输出字符串
        /// </summary>
        /// <param name="obj">格式化的对象</param>
        /// <returns>返回格式化的文本字符串</returns>
        public string Format(object obj)
        {
            string result = string.Empty;
            try
            {
                object[] ruleTextMap = new object[ruleTexts.Length];
                for (int i = 0; i < ruleTexts.Length; i++)
                {
                    string str = ruleTexts[i];
                    if (str.StartsWith("-"))
                        ruleTextMap[i] = str.Substring(1);
                    else
                    {
                        PropertyInfo property = propertyList[str];
                        // The null second argument reads a non-indexed property. A missing
                        // property, or an object of another type, throws and is caught below.
                        ruleTextMap[i] = property.GetValue(obj, null);
                    }
                }
                result = string.Format(formatStr, ruleTextMap);
            }
            catch { }
            // Any failure during formatting returns an empty string.
            return result;

        }
    }
}
