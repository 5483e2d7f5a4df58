/* Stand-in for Windows Installer's msi.dll: MsiGetProductInfo only, built by stubs/run as
   libmsi.so, which Mono loads for [DllImport("msi.dll")]. It reads the record of installed
   products that the msiexec stand-in keeps: one line "PRODUCTCODE VERSION" a product in
   $MSI_STUB_DIR/products (default ~/.msi-stub/products). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_SUCCESS 0
#define ERROR_UNKNOWN_PRODUCT 1605

int MsiGetProductInfo(const char *product, const char *property, char *value, int *length)
{
    char path[4096], code[256], version[256];
    const char *dir = getenv("MSI_STUB_DIR");
    FILE *file;
    int result = ERROR_UNKNOWN_PRODUCT;

    if (dir && *dir)
        snprintf(path, sizeof path, "%s/products", dir);
    else
        snprintf(path, sizeof path, "%s/.msi-stub/products", getenv("HOME") ? getenv("HOME") : ".");

    if (strcmp(property, "VersionString") != 0 || !(file = fopen(path, "r")))
        return ERROR_UNKNOWN_PRODUCT;

    while (fscanf(file, "%255s %255s", code, version) == 2) {
        if (strcmp(code, product) == 0) {
            snprintf(value, *length, "%s", version);
            *length = (int)strlen(value);
            result = ERROR_SUCCESS;
            break;
        }
    }
    fclose(file);
    return result;
}
