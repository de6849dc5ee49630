/*
 * Wraps one exception given through SetException and exposes its message, stack trace, help link
 * and failing method name, which ToString joins into three labelled lines. TypVyjimky classifies
 * the stored exception: an inner WebException whose status is NameResolutionFailure gives
 * VypadekSite, and anything else gives None. Until SetException has run, every property except
 * TypVyjimky dereferences a null exception and throws.
 */
using System;
using System.Text;

namespace SytaNor.Sms.Tools
{
    public class ErrorProvider : IErrorProvider
    {
        #region "Properties"
        System.Exception _exception;
        public Exception Exception
        {
            get { return _exception; }
            private set { _exception = value; }
        }
        public String CallStack
        {
            get
            {
                return Exception.StackTrace;  
            }
        }

        public String HelpLink
        {
            get { return Exception.HelpLink; }
        }
        public String Message
        {
            get { return Exception.Message; }
        }
        public String Target
        {
            // TargetSite is null for an exception that was never thrown, so reading Target or
            // calling ToString needs an exception that was actually thrown.
            get { return Exception.TargetSite.Name; }
        }
        #endregion

        #region "IErrorProvider"
        public void SetException(Exception e)
        {
            // Rejecting null means a later SetException call can never clear the stored exception.
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            Exception = e;
        }
        #endregion

        #region "Methods"
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.AppendLine(string.Format("Message: {0}", Message));
            b.AppendLine(string.Format("CallStack: {0}", CallStack));
            b.AppendLine(string.Format("Target: {0}", Target));
            return b.ToString();
        }
        #endregion

        #region "Implementation"

        public TypeException TypVyjimky
        {
            get
            {
                return ResolveException();
            }
        }

        private TypeException ResolveException()
        {
            // Only the direct inner exception is inspected, so a WebException stored directly, or
            // nested two levels down, yields None.
            if (Exception != null && Exception.InnerException != null)
            {
                if (Exception.InnerException is System.Net.WebException)
                {
                    if ((Exception.InnerException as System.Net.WebException).Status == System.Net.WebExceptionStatus.NameResolutionFailure)
                    {
                       return TypeException.VypadekSite;
                    }

                }
            }
            
            return TypeException.None;
            
        }

        #endregion


}
}
