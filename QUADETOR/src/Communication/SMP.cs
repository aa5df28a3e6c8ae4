/*
 * Holds one shared constant, a communication buffer length of 7400.
 */
using System;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using log4net;

namespace QUADETOR.Communication
{
    public class SMP
    {

        public static readonly UInt16 CommBufLength = 7400;
    }
}
