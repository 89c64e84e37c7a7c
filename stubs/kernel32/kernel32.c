/*
 * Stand-in de kernel32 (Windows) para o TorreZa.ArquivoIni sob Mono/Linux:
 * GetPrivateProfileString e WritePrivateProfileString lendo e gravando
 * arquivos .ini reais. Mapeado pelo dllmap de Lansazo.Util.dll.config.
 * Seções e chaves sem diferença de maiúsculas; linhas gravadas com CRLF.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **linhas; int total; } Arquivo;

static char *aparar(char *s)
{
    char *fim;
    while (isspace((unsigned char)*s)) s++;
    fim = s + strlen(s);
    while (fim > s && isspace((unsigned char)fim[-1])) *--fim = '\0';
    return s;
}

static void ler(const char *caminho, Arquivo *a)
{
    char buf[4096];
    FILE *f = fopen(caminho, "r");
    a->linhas = NULL;
    a->total = 0;
    if (!f) return;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = '\0';
        a->linhas = realloc(a->linhas, (a->total + 1) * sizeof(char *));
        a->linhas[a->total++] = strdup(buf);
    }
    fclose(f);
}

static void liberar(Arquivo *a)
{
    int i;
    for (i = 0; i < a->total; i++) free(a->linhas[i]);
    free(a->linhas);
}

/* Nome da seção se a linha for "[secao]", senão NULL (usa o buffer dado) */
static char *secao_da_linha(const char *linha, char *buf, size_t tam)
{
    char *s, *fim;
    snprintf(buf, tam, "%s", linha);
    s = aparar(buf);
    if (*s != '[' || !(fim = strchr(s, ']'))) return NULL;
    *fim = '\0';
    return aparar(s + 1);
}

/* Índice da linha "[secao]" ou -1; em *fim, a linha seguinte ao último item da seção */
static int achar_secao(Arquivo *a, const char *secao, int *fim)
{
    char buf[4096], *nome;
    int i, ini = -1;
    for (i = 0; i < a->total; i++) {
        nome = secao_da_linha(a->linhas[i], buf, sizeof buf);
        if (nome && ini >= 0) break;
        if (nome && strcasecmp(nome, secao) == 0) ini = i;
        if (ini >= 0 && *aparar(strcpy(buf, a->linhas[i])) != '\0') *fim = i + 1;
    }
    return ini;
}

/* Índice da linha "chave=valor" dentro da seção, ou -1; em *valor, o valor aparado */
static int achar_chave(Arquivo *a, int ini, int fim, const char *chave, char *valor, size_t tam)
{
    char buf[4096], *igual;
    int i;
    for (i = ini + 1; i < fim; i++) {
        snprintf(buf, sizeof buf, "%s", a->linhas[i]);
        if (!(igual = strchr(buf, '='))) continue;
        *igual = '\0';
        if (strcasecmp(aparar(buf), chave) != 0) continue;
        if (valor) snprintf(valor, tam, "%s", aparar(igual + 1));
        return i;
    }
    return -1;
}

int32_t GetPrivateProfileString(const char *secao, const char *chave, const char *padrao,
                                char *retorno, int32_t tamanho, const char *arquivo)
{
    Arquivo a;
    char valor[4096];
    const char *r = padrao ? padrao : "";
    size_t n, tam;
    int ini, fim = 0;

    if (!retorno || tamanho <= 0) return 0;
    ler(arquivo, &a);
    if (secao && chave && (ini = achar_secao(&a, secao, &fim)) >= 0 &&
        achar_chave(&a, ini, fim, chave, valor, sizeof valor) >= 0) {
        tam = strlen(valor);
        /* Aspas em volta do valor são retiradas, como no Windows */
        if (tam >= 2 && (valor[0] == '"' || valor[0] == '\'') && valor[tam - 1] == valor[0]) {
            valor[tam - 1] = '\0';
            memmove(valor, valor + 1, tam - 1);
        }
        r = valor;
    }
    n = strlen(r);
    if (n > (size_t)tamanho - 1) n = tamanho - 1;
    memcpy(retorno, r, n);
    retorno[n] = '\0';
    liberar(&a);
    return (int32_t)n;
}

static void inserir(Arquivo *a, int pos, char *linha)
{
    a->linhas = realloc(a->linhas, (a->total + 1) * sizeof(char *));
    memmove(a->linhas + pos + 1, a->linhas + pos, (a->total - pos) * sizeof(char *));
    a->linhas[pos] = linha;
    a->total++;
}

static void remover(Arquivo *a, int de, int ate)
{
    int i;
    for (i = de; i < ate; i++) free(a->linhas[i]);
    memmove(a->linhas + de, a->linhas + ate, (a->total - ate) * sizeof(char *));
    a->total -= ate - de;
}

/* chave NULL apaga a seção; valor NULL apaga a chave */
int64_t WritePrivateProfileString(const char *secao, const char *chave, const char *valor, const char *arquivo)
{
    Arquivo a;
    FILE *f;
    char *linha;
    int i, ini, fim = 0, pos;

    if (!secao || !arquivo) return 0;
    ler(arquivo, &a);
    ini = achar_secao(&a, secao, &fim);
    if (ini < 0 && chave && valor) {
        linha = malloc(strlen(secao) + 3);
        sprintf(linha, "[%s]", secao);
        ini = a.total;
        inserir(&a, ini, linha);
        fim = ini + 1;
    }
    if (ini >= 0 && !chave) {
        remover(&a, ini, fim);
    } else if (ini >= 0) {
        pos = achar_chave(&a, ini, fim, chave, NULL, 0);
        if (pos >= 0) remover(&a, pos, pos + 1);
        if (valor) {
            linha = malloc(strlen(chave) + strlen(valor) + 2);
            sprintf(linha, "%s=%s", chave, valor);
            inserir(&a, pos >= 0 ? pos : fim, linha);
        }
    }
    if (!(f = fopen(arquivo, "w"))) {
        liberar(&a);
        return 0;
    }
    for (i = 0; i < a.total; i++) fprintf(f, "%s\r\n", a.linhas[i]);
    fclose(f);
    liberar(&a);
    return 1;
}
