using DevExpress.Xpo;
using QUADETOR.Structures.Common;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;

namespace Syletix.Model {
}
