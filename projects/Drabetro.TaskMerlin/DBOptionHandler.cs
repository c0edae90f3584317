/*
 * Declares an abstract base for option handlers: subclasses report whether they are initialized,
 * set up and tear down through Initialize (which returns success as a Boolean) and Terminate, and
 * read or write keyed by an integer actor stamp.
 */
using System;
using Drabetro.TaskMerlin.Utils;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin {
    [DoNotObfuscate]
    abstract class DBOptionHandler {
        abstract internal Boolean IsInitialized { get; }
        abstract internal Boolean Initialize();
        abstract internal void Terminate();
        abstract internal void Read(int actorIDStamp);
        abstract internal void Write(int actorIDStamp);

        internal DBOptionHandler() {
        }
    }
}
