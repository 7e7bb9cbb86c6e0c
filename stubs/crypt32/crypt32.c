/* Stand-in for the Windows CRYPT32.DLL under Mono: CertSetCertificateContextProperty
   accepts the key provider info, prints the container name it was given and succeeds. */
#include <stdio.h>
#include <stdint.h>

int CertSetCertificateContextProperty(void *cert, int prop_id, int flags, void *data)
{
    const uint16_t *name = data ? *(const uint16_t **)data : 0;
    printf("CRYPT32 stand-in: property %d, container ", prop_id);
    for (; name && *name; name++)
        putchar(*name < 128 ? *name : '?');
    printf("\n");
    fflush(stdout);
    return 1;
}
