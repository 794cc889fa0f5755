// Namespaces the app's files import that hold no type here.
namespace GarlaVia.Device { }
namespace GarlaVia.Topic { }
namespace GarlaVia.Services { }
namespace GarlaVia.Mobile.Dto { }
namespace PelraRio.Grpc.Client.Cloud { }
namespace SyteRel.WebApp.Utils { }
