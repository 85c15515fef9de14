// WindowsBase の System.Windows.Threading.Dispatcher の代わり。
// MonoのDispatcherOperationはawaitできず（GetAwaiterが無い）、Windows Formsのメッセージループ上でも動かないため。
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly SynchronizationContext context;

        private Dispatcher(SynchronizationContext context)
        {
            this.context = context;
        }

        // 呼び出したスレッドの同期コンテキストを保持する
        public static Dispatcher CurrentDispatcher
        {
            // Without a current context, Post runs method on a thread-pool thread, unlike WPF,
            // whose Dispatcher always runs it on its owning thread.
            get { return new Dispatcher(SynchronizationContext.Current ?? new SynchronizationContext()); }
        }

        // 保持したスレッドで呼び出し、その完了を待てる操作を返す
        public DispatcherOperation BeginInvoke(Delegate method, params object[] args)
        {
            var operation = new DispatcherOperation();
            context.Post(_ =>
            {
                try
                {
                    operation.completion.SetResult(method.DynamicInvoke(args));
                }
                catch (TargetInvocationException ex)
                {
                    operation.completion.SetException(ex.InnerException);
                }
            }, null);
            return operation;
        }
    }

    public class DispatcherOperation
    {
        internal readonly TaskCompletionSource<object> completion = new TaskCompletionSource<object>();

        public TaskAwaiter GetAwaiter()
        {
            return ((Task)completion.Task).GetAwaiter();
        }
    }
}
