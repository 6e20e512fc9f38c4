/*
 * Reports progress for an id and later calls back with a bool result.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using System;
using UnityEngine;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
