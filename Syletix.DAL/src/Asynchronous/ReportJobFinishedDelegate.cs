/*
 * Delegate that spCallback builds around a receiver's taskFinishedCallback before handing it to
 * that receiver's BeginInvoke.
 */
namespace Syletix.DAL.Asynchronous
{
    public delegate void ReportJobFinishedDelegate(object result);
}
