/*
 * Delegates that convert an input value into another type, typed and untyped.
 */
namespace LitJson
{
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

    delegate object ImporterFunc(object input);
}
