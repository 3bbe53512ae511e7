/*
 * Declares an empty class cTest with no members.
 */
namespace Esta14
{
    class cTest
    {
    }
}
