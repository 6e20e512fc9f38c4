/*
 * Receives a finished result through onResult; R is limited to Result types, so the callback can
 * read the result's Status.
 */
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.OurUtils;
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface ResultCallback<R> where R : Result
    {
        void onResult(R arg_Result_1);
    }
}
