/*
 * Holds a process-wide IExecutionContext, which is created as a default ExecutionContext on the
 * first read of Instance unless InitializeWithCustomContext supplied one. Setting it to null makes
 * the next read create a fresh default. The entry-assembly properties give null when
 * Assembly.GetEntryAssembly returns null.
 */
using System.Reflection;

namespace ch.AlraBex.Lantaria
{
    public class ExecutionContext : IExecutionContext
    {
        private static IExecutionContext? m_instance;

        public static IExecutionContext? Instance
        {
            get
            {
                object obj = m_instance;
                if (obj == null)
                {
                    return m_instance = new ExecutionContext();
                }
                return (IExecutionContext?)obj;
            }
        }

        public Assembly EntryAssembly => Assembly.GetEntryAssembly();

#pragma warning disable CS8602 // 解引用可能出现空引用。
        public AssemblyName EntryAssemblyName => EntryAssembly?.GetName();
#pragma warning restore CS8602 // 解引用可能出现空引用。

#pragma warning disable CS8602 // 解引用可能出现空引用。
        public string EntryAssemblyLocation => EntryAssembly?.Location;
#pragma warning restore CS8602 // 解引用可能出现空引用。

        public static void InitializeWithCustomContext(IExecutionContext? context)
        {
            m_instance = context;
        }
    }
}
