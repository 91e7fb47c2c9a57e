// The SCL sub-namespaces that files of this program import with a using directive but that hold
// no types of their own. They are declared here, empty, so that those using directives resolve.
namespace Obsaro.Class.SCL.SclGenerator.DataModel.IEC61850 { }
namespace Obsaro.Class.SCL.SclGenerator.Types { }
namespace Obsaro.Class.SCL.SclGenerator.IEEE_2600_3 { }
namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Communication { }
namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.DataTypes.LNType { }
namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Settings.LNSettings { }
namespace Obsaro.Class.SCL.SclReader { }
namespace Obsaro.Class.SCLReader { }
