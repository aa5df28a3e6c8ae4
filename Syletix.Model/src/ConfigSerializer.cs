using DevExpress.Xpo;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;

namespace Syletix.Model {
}
