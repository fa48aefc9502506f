using Elravan.Server;

namespace Evtedor.Initialization.Tasks
{
    /// <summary>
    /// Interface for object for accessing to ProcessingQueue.
    /// Required for login stage tasks and all its successors.
    /// 
    /// [See] LoadingPipeline.cs
    /// </summary>
    public interface IProcessingProvider
    {
        /// <summary>
        /// Read-only: implementers supply the queue and callers cannot replace it.
        /// </summary>
        ProcessingQueue ProcessingQueue { get; }
    }
}
