using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Threading;

namespace AlveVan
{
    /// <summary>
    /// Shared helpers: resources, handing property changes to their owner, logging.
    /// </summary>
    public static class Func
    {
        /// <summary>
        /// The resource under key found from the running Application, else defaultValue.
        /// </summary>
        public static object GetResource(string key, object defaultValue)
        {
            object resource = System.Windows.Application.Current == null ? null : System.Windows.Application.Current.TryFindResource(key);
            return resource ?? defaultValue;
        }

        /// <summary>
        /// Calls the owner's public OnPropertyChanged(string, object) with key and realValue, or
        /// value when no realValue is given; an owner without that method gets nothing.
        /// </summary>
        public static void SetComponentProperty(DispatcherObject uc, string key, object value, bool isLog = false, object realValue = null, bool isAsync = true)
        {
            if (isLog)
            {
                SystemLogger(Define.LogStatus.Info, uc, key + "=" + value);
            }

            MethodInfo method = uc.GetType().GetMethod("OnPropertyChanged",
                BindingFlags.Instance | BindingFlags.Public,
                null,
                new Type[] { typeof(string), typeof(object) },
                null);
            if (method == null)
            {
                return;
            }

            Action call = () => method.Invoke(uc, new object[] { key, realValue ?? value });
            if (isAsync)
            {
                uc.Dispatcher.BeginInvoke(call);
            }
            else
            {
                uc.Dispatcher.Invoke(call);
            }
        }

        public static void SystemLogger(Define.LogStatus status, object sender, string message)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}: {3}", DateTime.Now, status, sender.GetType().Name, message));
        }

        /// <summary>
        /// Reads the text that the System.Drawing.Font type converter writes.
        /// </summary>
        public static System.Drawing.Font ConvertStringToFont(string text)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
            return (System.Drawing.Font)converter.ConvertFromString(text);
        }
    }
}
