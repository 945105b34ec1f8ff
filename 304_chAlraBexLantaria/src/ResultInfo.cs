/*
 * Pairs a message with a Result value: the result is fixed at construction, while derived classes
 * can reset the message through the protected setter or override its getter.
 */
namespace ch.AlraBex.Lantaria
{
    public class ResultInfo
    {
        private string m_message;

        public virtual string Message {

            get {
                return m_message;
            }

            protected set {
                m_message = value;
            }

        }


        public Result Result { get; }

        
        public ResultInfo(string message, Result result)
        {
            m_message = message;

            this.Result = result;
        }
    }
}
