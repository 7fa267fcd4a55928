/*
 * Given a V2iFile, returns a password; RecoveryPointFolder treats a null or empty answer as
 * cancel.
 */
using System;
namespace Alvovio.GIR.MessageObjectProcessor
{
    public delegate String PasswordCallBackDelegate(V2iFile v2i);
}
