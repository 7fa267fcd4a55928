/*
 * Contract for an object that authorizes a given command.
 */
using System.Diagnostics.CodeAnalysis;

namespace Alvovio.UI.Controls
{
    public interface ICommandAuthorization
    {
        void Authorize(Command cmd);
    }
}
