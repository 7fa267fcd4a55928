/*
 * Two read contracts, one generic and one untyped, that each return a sequence from a
 * parameterless Run.
 */
using System.Collections;
using System.Collections.Generic;

namespace DatabaseSchema.Actions
{
    public interface IReadDBList<T>
    {
        IEnumerable<T> Run();
    }

    public interface IReadDBList
    {
        IEnumerable Run();
    }
}
