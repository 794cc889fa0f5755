// A namespace the model's files import that holds no type here.
namespace PelraRio.Common.Models { }
