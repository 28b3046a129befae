/*
 * Empty class whose namespace scopes the embedded text resource's name.
 */
namespace TestOK {
	class ResourceTestOK {
	}
}
