// MetaEngine parts that Rebound names only in a using and uses nothing from: their namespaces
// are declared here, empty, so that those usings resolve.
namespace MetaEngine.Content { }
namespace MetaEngine.Physics { }
namespace MetaEngine.Utilities { }
