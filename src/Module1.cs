/*
 * Static entry points through which unmanaged callers reach managed data-access objects and
 * dialogs. Most methods fetch a singleton from ApedGUIDataFunctions.Instance() or
 * ApedNISTDataFunctions.Instance() and forward raw pointers unchanged. When the singleton is null
 * they return false, or do nothing if they return void. Managed objects cross to native code as
 * 64-bit GCHandle values: GetHandleFromObject allocates one, GetObjectFromHandle and
 * EnumeratorMoveNext read it, and ReleaseHandle frees it. A second group of one-line methods, from
 * LaunchFindDialog onward, only calls the first group, and InitAPFromConfigFileWithReturnMsgs
 * turns the database start-up status string into handles to message and code lists.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

/// <summary>
/// Has no instance state; every member is static, so calls from native code need no object and
/// share only what the singletons hold.
/// </summary>
internal class Module1
{
    /// <summary>
    /// The new ApedFindDialogWrapper is never stored, so anything the dialog does must start inside
    /// its constructor. The three overloads differ only in adding a window class and name pair, and
    /// then a help-ID callback.
    /// </summary>
    internal unsafe static void LaunchFindDialogWrapper(void* fnAddCompoundCallback, void* fnEnumSelectedDbanks, void* fnSetDbanks, int nReplaceRow, sbyte* initialSearchString)
    {
        new ApedFindDialogWrapper(fnAddCompoundCallback, fnEnumSelectedDbanks, fnSetDbanks, nReplaceRow, initialSearchString);
    }

    internal unsafe static void LaunchFindDialogWrapper(void* fnAddCompoundCallback, void* fnEnumSelectedDbanks, void* fnSetDbanks, int nReplaceRow, sbyte* initialSearchString, sbyte* className, sbyte* windowName)
    {
        new ApedFindDialogWrapper(fnAddCompoundCallback, fnEnumSelectedDbanks, fnSetDbanks, nReplaceRow, initialSearchString, className, windowName);
    }

    internal unsafe static void LaunchFindDialogWrapper(void* fnAddCompoundCallback, void* fnEnumSelectedDbanks, void* fnSetDbanks, int nReplaceRow, sbyte* initialSearchString, sbyte* className, sbyte* windowName, void* fnHtmlHelpIDCallback)
    {
        new ApedFindDialogWrapper(fnAddCompoundCallback, fnEnumSelectedDbanks, fnSetDbanks, nReplaceRow, initialSearchString, className, windowName, fnHtmlHelpIDCallback);
    }

    /// <summary>
    /// Resolves the handle to its target, casts it to IEnumerator and advances it. It returns 1 or
    /// 0 instead of bool so the native side gets a plain int. The handle must come from
    /// GetHandleFromObject on an object that implements IEnumerator, or the cast throws
    /// InvalidCastException.
    /// </summary>
    internal static int EnumeratorMoveNext(long handle)
    {
        object @object;
        if (handle == 0L)
        {
            @object = null;
        }
        else
        {
            @object = GCHandle.FromIntPtr(new IntPtr(handle)).Target;
        }
        int result;
        if (((IEnumerator)@object).MoveNext())
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Each nonzero handle from GetHandleFromObject or InitAPFromConfigFileWithReturnMsgs must be
    /// freed here once. Until then the target stays rooted and cannot be collected. A handle value
    /// must not be used again after Free; zero is ignored.
    /// </summary>
    internal static void ReleaseHandle(long handle)
    {
        if (handle != 0L)
        {
            GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        }
    }

    /// <summary>
    /// GCHandle.Alloc makes a normal handle that keeps the object alive until ReleaseHandle frees
    /// it. The pointer is widened to long so native code sees the same type in 32-bit and 64-bit
    /// processes. A null object gives 0 and allocates nothing.
    /// </summary>
    internal static long GetHandleFromObject(object @object)
    {
        if (@object == null)
        {
            return 0L;
        }
        return GCHandle.ToIntPtr(GCHandle.Alloc(@object)).ToInt64();
    }

    /// <summary>
    /// Returns the target without freeing the handle, so the same handle can be read many times,
    /// for example once per message index.
    /// </summary>
    internal static object GetObjectFromHandle(long handle)
    {
        if (handle == 0L)
        {
            return null;
        }
        return GCHandle.FromIntPtr(new IntPtr(handle)).Target;
    }

    /// <summary>
    /// Returns the native status string from InitDatabases unchanged;
    /// InitAPFromConfigFileWithReturnMsgs copies it into a managed string before parsing it.
    /// </summary>
    internal unsafe static sbyte* InitFromConfigFile(sbyte* configFileName, sbyte* appPwd)
    {
        return ApedGUIDataFunctions.Instance().InitDatabases(configFileName, appPwd);
    }

    internal static void GetExceptions()
    {
        ApedGUIDataFunctions.Instance().GetExceptionResults();
    }

    internal static void CreateConfigFile()
    {
        ApedGUIDataFunctions.Instance().CreateConfigFileWithLocalDB();
    }

    /// <summary>
    /// Returns false without calling the singleton when the databank-info callback is null or no
    /// instance exists. The pure-parameter and binary-parameter callbacks are not checked here and
    /// are passed on as given.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool FillDatabankList(void* pFnCallBackAddDatabankInfo, void* pFnCallbackAddPureParameterInfo, void* pFnCallbackAddBinaryParameterInfo, int accessFlag)
    {
        bool result;
        if (pFnCallBackAddDatabankInfo == null)
        {
            result = false;
        }
        else
        {
            ApedGUIDataFunctions instance = ApedGUIDataFunctions.Instance();
            if (instance == null)
            {
                result = false;
            }
            else
            {
                result = instance.GetDatabanksInConfig(pFnCallBackAddDatabankInfo, pFnCallbackAddPureParameterInfo, pFnCallbackAddBinaryParameterInfo, accessFlag);
            }
        }
        return result;
    }

    /// <summary>
    /// Same guard as FillDatabankList, but only the single databank-info callback is passed on.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool FillDatabankList_APlus(void* pFnCallBackAddDatabankInfo, int accessFlag)
    {
        bool result;
        if (pFnCallBackAddDatabankInfo == null)
        {
            result = false;
        }
        else
        {
            ApedGUIDataFunctions instance = ApedGUIDataFunctions.Instance();
            if (instance == null)
            {
                result = false;
            }
            else
            {
                result = instance.GetDatabanksInConfig_APlus(pFnCallBackAddDatabankInfo, accessFlag);
            }
        }
        return result;
    }

    /// <summary>
    /// namebuf and buffer are caller-owned buffers whose sizes travel with them;
    /// GetIdentifierFromDatabank does the filling. False means either that no instance exists or
    /// that the callee returned false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetIdentifierFromDbank(sbyte* dbaseName, sbyte* dbankName, sbyte* idType, int compid, sbyte* namebuf, int namebuflen, sbyte* buffer, int buflen)
    {
        ApedGUIDataFunctions instance = ApedGUIDataFunctions.Instance();
        bool result;
        if (instance == null)
        {
            result = false;
        }
        else
        {
            result = instance.GetIdentifierFromDatabank(dbaseName, dbankName, idType, compid, namebuf, namebuflen, buffer, buflen);
        }
        return result;
    }

    /// <summary>
    /// compid is an out pointer that the callee writes; when no instance exists it is left
    /// untouched and false is returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetCompidFromIdentifierInDbank(sbyte* dbaseName, sbyte* dbankName, sbyte* idType, sbyte* idValue, int* compid)
    {
        ApedGUIDataFunctions instance = ApedGUIDataFunctions.Instance();
        bool result;
        if (instance == null)
        {
            result = false;
        }
        else
        {
            result = instance.GetCompidFromIdentifierInDatabank(dbaseName, dbankName, idType, idValue, compid);
        }
        return result;
    }

    /// <summary>
    /// retvals is untyped, so valueType, retvalArraylen and retvalElemLen are forwarded for the
    /// callee to decide how values are laid out in it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetPropValueFromDbank(sbyte* dbaseName, sbyte* dbankName, sbyte* idType, sbyte* idVal, sbyte* propName, int valueType, void* retvals, int retvalArraylen, int retvalElemLen)
    {
        ApedGUIDataFunctions instance = ApedGUIDataFunctions.Instance();
        bool result;
        if (instance == null)
        {
            result = false;
        }
        else
        {
            result = instance.GetPropValueFromDatabank(dbaseName, dbankName, idType, idVal, propName, valueType, retvals, retvalArraylen, retvalElemLen);
        }
        return result;
    }

    /// <summary>
    /// pMoleStructCtl is a managed object rather than a pointer, so it is passed through as a
    /// reference to whatever control the caller supplied.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PushDataToMoleStructCtl(sbyte* dbaseName, sbyte* IdName, sbyte* IdType, int StructureType, object pMoleStructCtl)
    {
        ApedGUIDataFunctions instance = ApedGUIDataFunctions.Instance();
        bool result;
        if (instance == null)
        {
            result = false;
        }
        else
        {
            result = instance.PushDataToMoleStructControl(dbaseName, IdName, IdType, StructureType, pMoleStructCtl);
        }
        return result;
    }

    /// <summary>
    /// Forwards to GetMolecularStructureString, which writes into moleStructString; the result is
    /// false when no instance exists.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetMoleStructString(sbyte* dbaseName, sbyte* compoundId, sbyte* compIdType, int structureType, sbyte* moleStructString)
    {
        ApedGUIDataFunctions instance = ApedGUIDataFunctions.Instance();
        bool result;
        if (instance == null)
        {
            result = false;
        }
        else
        {
            result = instance.GetMolecularStructureString(dbaseName, compoundId, compIdType, structureType, moleStructString);
        }
        return result;
    }

    /// <summary>
    /// Returns nothing, so a caller cannot tell whether the flag was set or skipped because the
    /// singleton was null.
    /// </summary>
    internal static void SetDatabankTab([MarshalAs(UnmanagedType.U1)] bool bTab)
    {
        ApedGUIDataFunctions instance = ApedGUIDataFunctions.Instance();
        if (instance != null)
        {
            instance.SetDatabankFlag(bTab);
        }
    }

    /// <summary>
    /// pureDatabankList is an array of numOfDB native string pointers handed over as is.
    /// </summary>
    internal unsafe static void SetPureDatabanks(sbyte** pureDatabankList, int numOfDB)
    {
        ApedGUIDataFunctions instance = ApedGUIDataFunctions.Instance();
        if (instance != null)
        {
            instance.SetPureDatabankList(pureDatabankList, numOfDB);
        }
    }

    /// <summary>
    /// value is a caller buffer of valueBufSize bytes that GetDescriptionStr fills; false when no
    /// instance exists.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetDescriptionString(sbyte* dbaseDOTdbankName, sbyte* value, int valueBufSize)
    {
        ApedGUIDataFunctions instance = ApedGUIDataFunctions.Instance();
        bool result;
        if (instance == null)
        {
            result = false;
        }
        else
        {
            result = instance.GetDescriptionStr(dbaseDOTdbankName, value, valueBufSize);
        }
        return result;
    }

    /// <summary>
    /// This and the methods below use the ApedNISTDataFunctions singleton instead of
    /// ApedGUIDataFunctions, with the same null guard.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool SetTDECompoundName(sbyte* compName)
    {
        ApedNISTDataFunctions instance = ApedNISTDataFunctions.Instance();
        bool result;
        if (instance == null)
        {
            result = false;
        }
        else
        {
            result = instance.SetCompoundName(compName);
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool SetTDEMixCompoundName(sbyte* compName, sbyte* compName2)
    {
        ApedNISTDataFunctions instance = ApedNISTDataFunctions.Instance();
        bool result;
        if (instance == null)
        {
            result = false;
        }
        else
        {
            result = instance.SetMixCompoundName(compName, compName2);
        }
        return result;
    }

    /// <summary>
    /// The Push methods hand results back to the NIST singleton. They return void, so nothing is
    /// reported when the instance is missing.
    /// </summary>
    internal unsafe static void PushPropCitation(sbyte* desPara, sbyte* citationIndex, sbyte* citation)
    {
        ApedNISTDataFunctions instance = ApedNISTDataFunctions.Instance();
        if (instance != null)
        {
            instance.PushParaCitation(desPara, citationIndex, citation);
        }
    }

    internal unsafe static void PushPropReevalBack(int TDERevalTpoint, double* reevalx, double* reevaly)
    {
        ApedNISTDataFunctions instance = ApedNISTDataFunctions.Instance();
        if (instance != null)
        {
            instance.PushParaReeval(TDERevalTpoint, reevalx, reevaly);
        }
    }

    /// <summary>
    /// numExpMix goes with the four double arrays; the callee decides how many elements to read
    /// from each.
    /// </summary>
    internal unsafe static void PushPropFittingBack(int Fitting, sbyte* desProp, int numExpMix, double* CalValue, double* CalX1, double* CalTemp, double* CalPres)
    {
        ApedNISTDataFunctions instance = ApedNISTDataFunctions.Instance();
        if (instance != null)
        {
            instance.PushParaFitting(Fitting, desProp, numExpMix, CalValue, CalX1, CalTemp, CalPres);
        }
    }

    internal unsafe static void PushPropConsistencyTestBack(sbyte* desProp, double t0VLEQuality, double* t1Herington, double* t2VanNess, double* t3Point, double* t4Infinite)
    {
        ApedNISTDataFunctions instance = ApedNISTDataFunctions.Instance();
        if (instance != null)
        {
            instance.PushPropConsistencyTestBack(desProp, t0VLEQuality, t1Herington, t2VanNess, t3Point, t4Infinite);
        }
    }

    internal unsafe static void PushPropDRSDefaultPropertyBack(sbyte* DRSDefaultProperty)
    {
        ApedNISTDataFunctions instance = ApedNISTDataFunctions.Instance();
        if (instance != null)
        {
            instance.PushPropDRSDefaultPropertyBack(DRSDefaultProperty);
        }
    }

    internal static void ApedTEDResultFormResize(double x, double y)
    {
        ApedNISTDataFunctions instance = ApedNISTDataFunctions.Instance();
        if (instance != null)
        {
            instance.ApedTEDResultFormResize(x, y);
        }
    }

    internal static void ForceCloseTDE()
    {
        ApedNISTDataFunctions instance = ApedNISTDataFunctions.Instance();
        if (instance != null)
        {
            instance.ForceCloseTDEDialog();
        }
    }

    /// <summary>
    /// Empty body: calling this or DllForceTerm has no effect.
    /// </summary>
    internal static void DllEnsureInit()
    {
    }

    internal static void DllForceTerm()
    {
    }

    /// <summary>
    /// From here each method is a single call into a method above, with the same arguments in the
    /// same order.
    /// </summary>
    internal unsafe static void LaunchFindDialog(void* fnAddCompoundCallback, void* fnEnumSelectedDbanks, void* fnSetDbanks, int nReplaceRow, sbyte* initialSearchString)
    {
        Module1.LaunchFindDialogWrapper(fnAddCompoundCallback, fnEnumSelectedDbanks, fnSetDbanks, nReplaceRow, initialSearchString);
    }

    internal unsafe static void LaunchFindDialogWithWindowName(void* fnAddCompoundCallback, void* fnEnumSelectedDbanks, void* fnSetDbanks, int nReplaceRow, sbyte* initialSearchString, sbyte* className, sbyte* windowName)
    {
        Module1.LaunchFindDialogWrapper(fnAddCompoundCallback, fnEnumSelectedDbanks, fnSetDbanks, nReplaceRow, initialSearchString, className, windowName);
    }

    /// <summary>
    /// Passes four class and window name pairs on to LaunchNISTTabWrapper, which fixes the tab type
    /// as pure databank.
    /// </summary>
    internal unsafe static void LaunchNISTTab(void* fnCallBackPropInfo, sbyte* className, sbyte* windowName, sbyte* className2, sbyte* windowName2, sbyte* className3, sbyte* windowName3, sbyte* className4, sbyte* windowName4)
    {
        Module1.LaunchNISTTabWrapper(fnCallBackPropInfo, className, windowName, className2, windowName2, className3, windowName3, className4, windowName4);
    }

    internal unsafe static void LaunchNISTMixTab(void* fnCallBackPropInfo, sbyte* className, sbyte* windowName, sbyte* className2, sbyte* windowName2, sbyte* className3, sbyte* windowName3, sbyte* className4, sbyte* windowName4)
    {
        Module1.LaunchNISTMixTabWrapper(fnCallBackPropInfo, className, windowName, className2, windowName2, className3, windowName3, className4, windowName4);
    }

    internal unsafe static void PushCitation(sbyte* desPara, sbyte* citationIndex, sbyte* citation)
    {
        Module1.PushPropCitation(desPara, citationIndex, citation);
    }

    internal unsafe static void PushReevalBack(int TDERevalTpoint, double* reevalx, double* reevaly)
    {
        Module1.PushPropReevalBack(TDERevalTpoint, reevalx, reevaly);
    }

    internal unsafe static void PushFittingBack(int Fitting, sbyte* desProp, int numExpMix, double* CalValue, double* CalX1, double* CalTemp, double* CalPres)
    {
        Module1.PushPropFittingBack(Fitting, desProp, numExpMix, CalValue, CalX1, CalTemp, CalPres);
    }

    internal unsafe static void PushConsistencyTestBack(sbyte* desProp, double t0VLEQuality, double* t1Herington, double* t2VanNess, double* t3Point, double* t4Infinite)
    {
        Module1.PushPropConsistencyTestBack(desProp, t0VLEQuality, t1Herington, t2VanNess, t3Point, t4Infinite);
    }

    internal unsafe static void PushDRSDefaultPropertyBack(sbyte* DRSDefaultProperty)
    {
        Module1.PushPropDRSDefaultPropertyBack(DRSDefaultProperty);
    }

    internal static void TEDResultFormResize(double x, double y)
    {
        Module1.ApedTEDResultFormResize(x, y);
    }

    internal static void ForceClose()
    {
        Module1.ForceCloseTDE();
    }

    internal static void SetDatabankTabFlag([MarshalAs(UnmanagedType.U1)] bool bTab)
    {
        Module1.SetDatabankTab(bTab);
    }

    internal unsafe static void SetPureDatabankList(sbyte** pureDatabankList, int numOfDB)
    {
        Module1.SetPureDatabanks(pureDatabankList, numOfDB);
    }

    /// <summary>
    /// All three outputs are zeroed first, so a caller sees zeros after the early return for an
    /// empty status string.
    /// </summary>
    internal unsafe static long InitAPFromConfigFileWithReturnMsgs(sbyte* configFileName, sbyte* appPwd, int* size, int* overAllSuccess, long* dbSuccessCodeObjHandle)
    {
        *overAllSuccess = 0;
        *size = 0;
        *dbSuccessCodeObjHandle = 0L;
        // Collects the text of every non-empty entry, and any exception message; the handle
        // returned at the end wraps this list.
        ArrayList messages = new ArrayList();
        try
        {
            // Copies the native string up to its terminating zero; nothing from the native buffer
            // is kept after this line.
            string statuses = new string(Module1.InitFromConfigFile(configFileName, appPwd));
            // An empty status gives 0 with no handles allocated, so there is nothing to release.
            if (string.IsNullOrEmpty(statuses))
            {
                return 0L;
            }
            // Entries are separated by "<?>" and empty pieces are dropped, so "A OK<?><?>B
            // SECURED" yields two entries. size counts every entry, including those ending in
            // .aem.
            string[] entries = statuses.Split(new string[] { "<?>" }, StringSplitOptions.RemoveEmptyEntries);
            *size = entries.Length;
            ArrayList codes = new ArrayList();
            // Example: "A OK<?>B SECURED<?>C.aem<?>D FAILED" gives size 4, overAllSuccess 1, codes
            // [0, 1, 2] and four messages.
            for (int i = 0; i < entries.Length; i++)
            {
                string entry = entries[i];
                if (!string.IsNullOrEmpty(entry))
                {
                    // overAllSuccess becomes 1 at the first entry ending in "OK" and stays 0 if no
                    // entry does. The check on the value only keeps it from being rewritten.
                    if (entry.EndsWith("OK"))
                    {
                        if (*overAllSuccess == 0)
                        {
                            *overAllSuccess = 1;
                        }
                        codes.Add(0);
                    }
                    else
                    {
                        // An entry ending in "SECURED" gets code 1 and still has its text kept as
                        // a message.
                        if (entry.EndsWith("SECURED"))
                        {
                            codes.Add(1);
                        }
                        else
                        {
                            // A case-insensitive match on ".aem" keeps the text but adds no code.
                            // The codes list can therefore be shorter than the messages list, and
                            // their positions only line up up to the first such entry.
                            if (entry.EndsWith(".aem", true, null))
                            {
                                messages.Add(entry);
                                continue;
                            }
                            // Any other ending counts as a failure with code 2.
                            codes.Add(2);
                        }
                    }
                    messages.Add(entry);
                }
            }
            *dbSuccessCodeObjHandle = Module1.GetHandleFromObject(codes);
        }
        catch (Exception ex)
        {
            // size is reset to the message count, which includes entries gathered before the throw
            // plus this text. dbSuccessCodeObjHandle stays 0 if the throw came before the codes
            // handle was made.
            messages.Add(ex.Message);
            *size = messages.Count;
        }
        // The messages handle is separate from the codes handle written through
        // dbSuccessCodeObjHandle, and the caller must free each with ReleaseHandle.
        if (messages.Count > 0)
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(messages)).ToInt64();
        }
        return 0L;
    }

    /// <summary>
    /// Returns the length plus one, leaving room for a terminating zero in a native buffer; for "A
    /// OK" that is 5.
    /// </summary>
    internal static int GetNextDatabaseErrorMessageSize(long objectHandle, int position)
    {
        // Stays -1 when the handle is 0, the list is empty, position is at or past the end, or the
        // element is null.
        int result = -1;
        ArrayList messages = (ArrayList)GetObjectFromHandle(objectHandle);
        if (messages != null && messages.Count > 0 && position < messages.Count)
        {
            string message = (string)messages[position];
            if (message != null)
            {
                result = message.Length + 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Forwards to GetExceptionResults on the GUI data singleton, which is not null-checked here.
    /// </summary>
    internal static void CheckExceptions()
    {
        Module1.GetExceptions();
    }

    internal static void CreateDBConfigFile()
    {
        Module1.CreateConfigFile();
    }

    /// <summary>
    /// The only entry point that passes a help-ID callback to the find dialog.
    /// </summary>
    internal unsafe static void LaunchFindDialogWithHYSYS(void* fnAddCompoundCallback, void* fnEnumSelectedDbanks, void* fnSetDbanks, int nReplaceRow, sbyte* initialSearchString, sbyte* className, sbyte* windowName, void* fnHtmlHelpIDCallback)
    {
        Module1.LaunchFindDialogWrapper(fnAddCompoundCallback, fnEnumSelectedDbanks, fnSetDbanks, nReplaceRow, initialSearchString, className, windowName, fnHtmlHelpIDCallback);
    }

    /// <summary>
    /// Identical to LaunchNISTMixTabWrapper except that it passes ApedNISTTabType_PureDB. As with
    /// the find dialog, the constructed object is discarded.
    /// </summary>
    internal unsafe static void LaunchNISTTabWrapper(void* fnCallBackPropInfo, sbyte* className, sbyte* windowName, sbyte* className2, sbyte* windowName2, sbyte* className3, sbyte* windowName3, sbyte* className4, sbyte* windowName4)
    {
        new ApedNISTTabWrapper(fnCallBackPropInfo, className, windowName, ApedNISTTabType.ApedNISTTabType_PureDB, className2, windowName2, className3, windowName3, className4, windowName4);
    }

    internal unsafe static void LaunchNISTMixTabWrapper(void* fnCallBackPropInfo, sbyte* className, sbyte* windowName, sbyte* className2, sbyte* windowName2, sbyte* className3, sbyte* windowName3, sbyte* className4, sbyte* windowName4)
    {
        new ApedNISTTabWrapper(fnCallBackPropInfo, className, windowName, ApedNISTTabType.ApedNISTTabType_Mix, className2, windowName2, className3, windowName3, className4, windowName4);
    }
}
