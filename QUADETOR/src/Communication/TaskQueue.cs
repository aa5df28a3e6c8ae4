/*
 * Declares TaskQueue, an ArrayList subclass whose only added member is an empty constructor.
 */
using System.Collections;
using DevExpress.Xpo;
using QUADETOR.Structures;
using QUADETOR.Structures.SMU;

namespace QUADETOR.Communication
{
    public class TaskQueue : ArrayList
    {
        
        
        public TaskQueue()
        {

        }
    }
}
