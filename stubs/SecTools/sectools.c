/*
 * Stands in for the compliance logon service SECTOOLS.DLL that IcpQuantAnalysis imports (AR_Logon2: the
 * logon dialog of the instrument's security tools). The sign-in service is not rebuilt here: the
 * stand-in refuses every logon (returns 1, user and group left empty), so where compliance is in
 * force the program ends with its "logon required" message. A Mono dllmap in
 * IcpQuantAnalysis.exe.config sends the import here.
 */
int AR_Logon2(const char *taskName, int mode, void *hWnd, char *userName, char *password)
{
    (void)taskName;
    (void)mode;
    (void)hWnd;
    (void)userName;
    (void)password;
    return 1;
}
