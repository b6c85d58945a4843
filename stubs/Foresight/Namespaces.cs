// Stand-in for the maker's framework, which cannot be had here: these namespaces are only named in
// using lines of src/, so they are declared empty (an empty namespace exists only in its own assembly).
namespace Foresight { }
namespace Foresight.Serialization { }
namespace Foresight.Arithmetics { }
namespace Foresight.Service { }
