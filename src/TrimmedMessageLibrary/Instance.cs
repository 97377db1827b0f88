/*
 * Provides two reflection helpers that signal failure with null: Create builds an object from a
 * type name, and Separate exposes an array's elements as object[].
 */
using System;
using System.Xml.Serialization;
using System.Reflection;
using System.Xml.Schema;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary
{
    public class Instance
    {
        public object Create(string name)
        {
            try
            {
                Type t = Type.GetType(name);
                if (t == null)
                {
                    return null;
                }
                else
                {
                    // Calls the public parameterless constructor. A missing constructor, or one
                    // that throws, lands in the catch and gives null.
                    return t.InvokeMember(null,
                        System.Reflection.BindingFlags.CreateInstance,
                        null, null, null);
                }
            }
            catch
            {
                return null;
            }
        }

        public object[] Separate(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            if (!obj.GetType().IsArray)
            {
                return null;
            }
            // Reference-type arrays pass this cast and come back as the same instance, so storing
            // a wrong type into a string[] returned this way throws. Value-type arrays such as
            // int[]{1,2} fail the cast and are copied into a new boxed object[]{1,2}.
            object[] separated = obj as object[];
            if (separated == null)
            {
                separated = new object[((Array)obj).Length];
                Array.Copy((Array)obj, separated, separated.Length);
            }
            return separated;
        }
    }
}
