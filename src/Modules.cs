/*
 * Declares an empty public class with no fields or methods.
 */
namespace MinoBex
{
    public class Modules
    {
    }
}
