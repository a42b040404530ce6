// Namespaces that the game's files import and that hold none of the types they use.
namespace InterSocket { }
namespace PDefine { }
namespace ActiveMsg { }
