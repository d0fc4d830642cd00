// Stand-ins for namespaces the scripts only name in `using` lines (Objects.Events, GUIAnimatorNS). A
// namespace reaches another assembly only through a type, so each holds an empty internal one.
namespace Objects.Events { static class Empty { } }
namespace GUIAnimatorNS { static class Empty { } }
