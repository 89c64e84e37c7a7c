/*
 * Stand-in das bibliotecas do equipamento SAT CF-e (DLLSAT.DLL, satcare.dll, libsatid.dll, c:\SAT\SAT.dll,
 * o GERSAT.dll do caminho C:\Lansazo\Frente de caixa, SATURANO.DLL, SATSWEDA.DLL, BemaSAT.dll e
 * GERSAT.dll) sob Mono/Linux, mapeado pelo dllmap de QuariMex.dll.config.
 * Um SAT simulado, na memória do processo: as 15 funções respondem no formato separado por '|' que as
 * classes Sat* leem, começando pelo número de sessão recebido. A ativação grava código de ativação, CNPJ e UF;
 * as outras funções recusam código diferente (e tudo antes da ativação). A venda monta o CF-e a partir do XML
 * recebido (ide com os campos do equipamento, número sequencial, chave de 44 dígitos, vCFe somado dos itens)
 * e o devolve em base64; o cancelamento só aceita a chave do último CF-e e devolve o CF-e de cancelamento.
 * A assinatura do QR Code e o número de série são do simulador: não há certificado nem SEFAZ.
 * O retorno fica num buffer que vale até a próxima chamada (o .NET o lê com Marshal.PtrToStringAnsi).
 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define NUMERO_SERIE "900004019"

typedef struct { char *s; size_t n, cap; } Texto;

static void acrescentar(Texto *t, const char *s, size_t n)
{
    if (t->n + n + 1 > t->cap) {
        t->cap = (t->n + n + 1) * 2;
        t->s = realloc(t->s, t->cap);
    }
    memcpy(t->s + t->n, s, n);
    t->n += n;
    t->s[t->n] = '\0';
}

static void escrever(Texto *t, const char *formato, ...)
{
    char buf[1024];
    va_list ap;
    va_start(ap, formato);
    int n = vsnprintf(buf, sizeof buf, formato, ap);
    va_end(ap);
    acrescentar(t, buf, n < (int)sizeof buf ? (size_t)n : sizeof buf - 1);
}

/* estado do equipamento */
static int ativado, bloqueado, uf, numeroCFe, ultimaSessao = -1;
static char codigoAtivacao[64], cnpjContribuinte[32], ultimaChave[64], ultimoValor[32], ultimoDocDest[32];
static Texto retorno, ultimoRetorno, ultimoCFe, registro;

static void agora(char *data, char *hora)
{
    time_t t = time(NULL);
    struct tm *tm = localtime(&t);
    strftime(data, 9, "%Y%m%d", tm);
    strftime(hora, 7, "%H%M%S", tm);
}

static const char *responder(const char *funcao, int sessao, const char *formato, ...)
{
    char buf[256], data[9], hora[7];
    va_list ap;
    retorno.n = 0;
    acrescentar(&retorno, "", 0);
    escrever(&retorno, "%d|", sessao);
    va_start(ap, formato);
    vsnprintf(buf, sizeof buf, formato, ap);
    va_end(ap);
    acrescentar(&retorno, buf, strlen(buf));
    agora(data, hora);
    escrever(&registro, "%s%s;%s;%d;%.5s\n", data, hora, funcao, sessao, buf);
    if (strcmp(funcao, "ConsultarNumeroSessao") != 0) {
        ultimoRetorno.n = 0;
        acrescentar(&ultimoRetorno, retorno.s, retorno.n);
        ultimaSessao = sessao;
    }
    return retorno.s;
}

/* acrescenta ao retorno atual um campo longo (base64) sem passar pelo buffer de formato */
static const char *completar(const char *s)
{
    acrescentar(&retorno, s, strlen(s));
    ultimoRetorno.n = 0;
    acrescentar(&ultimoRetorno, retorno.s, retorno.n);
    return retorno.s;
}

static void base64(Texto *t, const char *s, size_t n)
{
    static const char tabela[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    for (size_t i = 0; i < n; i += 3) {
        unsigned v = (unsigned char)s[i] << 16;
        if (i + 1 < n) v |= (unsigned char)s[i + 1] << 8;
        if (i + 2 < n) v |= (unsigned char)s[i + 2];
        char q[4] = { tabela[v >> 18 & 63], tabela[v >> 12 & 63],
                      i + 1 < n ? tabela[v >> 6 & 63] : '=', i + 2 < n ? tabela[v & 63] : '=' };
        acrescentar(t, q, 4);
    }
}

/* conteúdo da primeira tag <nome> a partir de inicio, até fim (NULL = fim do texto) */
static int valorTag(const char *inicio, const char *fim, const char *nome, char *saida, size_t tam)
{
    char abre[64], fecha[64];
    snprintf(abre, sizeof abre, "<%s>", nome);
    snprintf(fecha, sizeof fecha, "</%s>", nome);
    const char *a = strstr(inicio, abre), *b;
    if (!a || (fim && a > fim)) return 0;
    a += strlen(abre);
    b = strstr(a, fecha);
    if (!b || (size_t)(b - a) >= tam) return 0;
    memcpy(saida, a, b - a);
    saida[b - a] = '\0';
    return 1;
}

static double valorNumero(const char *inicio, const char *fim, const char *nome)
{
    char v[32];
    return valorTag(inicio, fim, nome, v, sizeof v) ? strtod(v, NULL) : 0;
}

/* chave de 44 dígitos: cUF AAMM CNPJ mod(59) série nCFe cNF e o DV módulo 11 */
static void gerarChave(char *chave, const char *cnpj, int numero, int cnf, const char *data)
{
    char base[64];
    int soma = 0, peso = 2;
    snprintf(base, sizeof base, "%02d%.4s%.14s59%s%06d%06d", uf % 100, data + 2, cnpj, NUMERO_SERIE, numero % 1000000, cnf % 1000000);
    memcpy(chave, base, 43);
    for (int i = 42; i >= 0; i--) {
        soma += (chave[i] - '0') * peso;
        peso = peso == 9 ? 2 : peso + 1;
    }
    chave[43] = (char)('0' + (soma % 11 < 2 ? 0 : 11 - soma % 11));
    chave[44] = '\0';
}

static int codigoInvalido(const char *codigo)
{
    return !ativado || codigo == NULL || strcmp(codigo, codigoAtivacao) != 0;
}

static const char *mensagemCodigo(void)
{
    return ativado ? "Codigo de ativacao invalido" : "SAT ainda nao ativado";
}

static int soDigitos(const char *s, size_t n)
{
    if (s == NULL || strlen(s) != n) return 0;
    for (; *s; s++) if (*s < '0' || *s > '9') return 0;
    return 1;
}

const char *AtivarSAT(int sessao, int subComando, const char *codigo, const char *cnpj, int cUF)
{
    size_t n = codigo ? strlen(codigo) : 0;
    if (n < 6 || n > 32)
        return responder("AtivarSAT", sessao, "04001|Codigo de ativacao invalido|0000||");
    if (!soDigitos(cnpj, 14))
        return responder("AtivarSAT", sessao, "04002|CNPJ do contribuinte invalido|0000||");
    if (subComando < 1 || subComando > 3)
        return responder("AtivarSAT", sessao, "04098|Sub-comando de ativacao invalido|0000||");
    ativado = 1;
    bloqueado = 0;
    uf = cUF;
    snprintf(codigoAtivacao, sizeof codigoAtivacao, "%s", codigo);
    snprintf(cnpjContribuinte, sizeof cnpjContribuinte, "%s", cnpj);
    /* AC_SAT_SEFAZ não tem CSR; nos sub-comandos ICP-Brasil o campo 5 leva o pedido de certificado */
    return responder("AtivarSAT", sessao, "04000|Ativado corretamente|0000||%s",
                     subComando == 1 ? "" : "CSR-SIMULADO");
}

const char *ComunicarCertificadoICPBRASIL(int sessao, const char *codigo, const char *certificado)
{
    if (codigoInvalido(codigo))
        return responder("ComunicarCertificadoICPBRASIL", sessao, "05001|%s|0000|", mensagemCodigo());
    if (certificado == NULL || *certificado == '\0')
        return responder("ComunicarCertificadoICPBRASIL", sessao, "05002|Certificado invalido|0000|");
    return responder("ComunicarCertificadoICPBRASIL", sessao, "05000|Certificado transmitido com sucesso|0000|");
}

/* monta o CF-e a partir de <CFe><infCFe ...> recebido; devolve 0 e o código de erro se o conteúdo não serve */
static int montarCFe(Texto *cfe, const char *dados, int numero, int cnf, char *chave, char *valor, char *doc, char *ts)
{
    char cnpj[32] = "", data[9], hora[7], assinatura[256];
    const char *inf = strstr(dados, "<infCFe"), *ide, *fimIde, *caixa, *emit, *dest, *fimDest, *total, *p;
    if (!inf || !(ide = strstr(inf, "<ide>")) || !(fimIde = strstr(ide, "</ide>")) || !(emit = strstr(inf, "<emit>")))
        return 6010;
    if (!valorTag(emit, NULL, "CNPJ", cnpj, sizeof cnpj) || strcmp(cnpj, cnpjContribuinte) != 0)
        return 6011;

    double soma = 0;
    for (p = strstr(inf, "<det "); p; p = strstr(p + 1, "<det ")) {
        const char *fimDet = strstr(p, "</det>");
        double item = valorNumero(p, fimDet, "qCom") * valorNumero(p, fimDet, "vUnCom");
        soma += (long long)(item * 100 + 0.5) / 100.0 - valorNumero(p, fimDet, "vDesc") + valorNumero(p, fimDet, "vOutro");
    }
    snprintf(valor, 32, "%.2f", soma);

    doc[0] = '\0';
    dest = strstr(inf, "<dest");
    fimDest = dest ? strstr(dest, "</dest>") : NULL;
    if (fimDest && !valorTag(dest, fimDest, "CNPJ", doc, 32))
        valorTag(dest, fimDest, "CPF", doc, 32);

    agora(data, hora);
    snprintf(ts, 15, "%s%s", data, hora);
    gerarChave(chave, cnpj, numero, cnf, data);
    /* assinatura do QR Code do simulador: base64 de chave, data/hora, valor e documento do consumidor */
    Texto a = { 0 };
    escrever(&a, "%s%s%s%s", chave, ts, valor, doc);
    Texto b = { 0 };
    base64(&b, a.s, a.n);
    snprintf(assinatura, sizeof assinatura, "%s", b.s);
    free(a.s);
    free(b.s);

    /* <CFe ...> como recebido, infCFe com Id e versão, ide com os campos do equipamento */
    acrescentar(cfe, dados, inf - dados);
    escrever(cfe, "<infCFe Id=\"CFe%s\" versao=\"0.08\" versaoSB=\"010000\"", chave);
    p = strchr(inf, '>');
    acrescentar(cfe, inf + 7, p - (inf + 7));
    escrever(cfe, "><ide><cUF>%02d</cUF><cNF>%06d</cNF><mod>59</mod><nserieSAT>%s</nserieSAT><nCFe>%06d</nCFe>"
             "<dEmi>%s</dEmi><hEmi>%s</hEmi><cDV>%c</cDV><tpAmb>2</tpAmb>", uf, cnf, NUMERO_SERIE, numero, data, hora, chave[43]);
    caixa = strstr(ide, "<numeroCaixa>");
    if (!caixa || caixa > fimIde) caixa = fimIde;
    acrescentar(cfe, ide + 5, caixa - (ide + 5));
    escrever(cfe, "<assinaturaQRCODE>%s</assinaturaQRCODE>", assinatura);
    /* o restante como recebido, com o vCFe no total */
    total = strstr(fimIde, "</total>");
    if (total) {
        acrescentar(cfe, caixa, total - caixa);
        escrever(cfe, "<vCFe>%s</vCFe>", valor);
        acrescentar(cfe, total, strlen(total));
    } else {
        acrescentar(cfe, caixa, strlen(caixa));
    }
    return 0;
}

static const char *venda(const char *funcao, int sessao, const char *codigo, const char *dados, int teste)
{
    char chave[45], valor[32], doc[32], ts[15];
    const char *pre = teste ? "09" : "06";
    /* recusa: 6 campos na venda (com CCCC), 5 no teste fim a fim */
    const char *recusa = teste ? "%s%03d|%s|0000|" : "%s%03d|0000|%s|0000|";
    if (codigoInvalido(codigo))
        return responder(funcao, sessao, recusa, pre, 1, mensagemCodigo());
    if (bloqueado)
        return responder(funcao, sessao, recusa, pre, 8, "SAT bloqueado");

    int numero = teste ? 0 : numeroCFe + 1;
    Texto cfe = { 0 };
    int erro = montarCFe(&cfe, dados ? dados : "", numero, sessao % 1000000, chave, valor, doc, ts);
    if (erro) {
        free(cfe.s);
        return responder(funcao, sessao, recusa, pre, erro % 1000,
                         erro == 6011 ? "CNPJ do emitente diferente do contribuinte ativado" : "Erro de validacao do conteudo");
    }
    Texto b64 = { 0 };
    base64(&b64, cfe.s, cfe.n);
    if (teste) {
        responder(funcao, sessao, "09000|0000|Emitido com sucesso|0000||");
        completar(b64.s);
        escrever(&retorno, "|%s|%06d|CFe%s", ts, numero, chave);
    } else {
        numeroCFe = numero;
        ultimoCFe.n = 0;
        acrescentar(&ultimoCFe, cfe.s, cfe.n);
        snprintf(ultimaChave, sizeof ultimaChave, "CFe%s", chave);
        snprintf(ultimoValor, sizeof ultimoValor, "%s", valor);
        snprintf(ultimoDocDest, sizeof ultimoDocDest, "%s", doc);
        responder(funcao, sessao, "06000|0000|Emitido com sucesso + conteudo notas.|0000||");
        completar(b64.s);
        const char *qr = strstr(cfe.s, "<assinaturaQRCODE>") + 18;
        escrever(&retorno, "|%s|CFe%s|%s|%s|%.*s", ts, chave, valor, doc, (int)(strstr(qr, "<") - qr), qr);
    }
    completar("");
    free(cfe.s);
    free(b64.s);
    return retorno.s;
}

const char *EnviarDadosVenda(int sessao, const char *codigo, const char *dados)
{
    return venda("EnviarDadosVenda", sessao, codigo, dados, 0);
}

const char *TesteFimAFim(int sessao, const char *codigo, const char *dados)
{
    return venda("TesteFimAFim", sessao, codigo, dados, 1);
}

const char *CancelarUltimaVenda(int sessao, const char *codigo, const char *chave, const char *dados)
{
    char data[9], hora[7], nova[45], cnpj[32] = "", emitente[4096] = "", caixa[8] = "";
    if (codigoInvalido(codigo))
        return responder("CancelarUltimaVenda", sessao, "07001|0000|%s|0000|", mensagemCodigo());
    if (bloqueado)
        return responder("CancelarUltimaVenda", sessao, "07008|0000|SAT bloqueado|0000|");
    if (ultimaChave[0] == '\0' || chave == NULL || strcmp(chave, ultimaChave) != 0)
        return responder("CancelarUltimaVenda", sessao, "07007|0000|Chave nao corresponde ao ultimo CF-e emitido|0000|");
    if (dados == NULL || !strstr(dados, "<infCFe"))
        return responder("CancelarUltimaVenda", sessao, "07010|0000|Erro de validacao do conteudo|0000|");

    const char *emit = strstr(ultimoCFe.s, "<emit>");
    valorTag(emit, NULL, "CNPJ", cnpj, sizeof cnpj);
    valorTag(emit, NULL, "emit", emitente, sizeof emitente);
    valorTag(dados, NULL, "numeroCaixa", caixa, sizeof caixa);
    agora(data, hora);
    int numero = numeroCFe + 1;
    gerarChave(nova, cnpj, numero, sessao % 1000000, data);

    Texto cfe = { 0 };
    escrever(&cfe, "<CFeCanc><infCFe Id=\"CFe%s\" chCanc=\"%s\" versao=\"0.08\"><ide><cUF>%02d</cUF><cNF>%06d</cNF>"
             "<mod>59</mod><nserieSAT>%s</nserieSAT><nCFe>%06d</nCFe><dEmi>%s</dEmi><hEmi>%s</hEmi><cDV>%c</cDV>"
             "<numeroCaixa>%s</numeroCaixa></ide><emit>", nova, ultimaChave, uf, sessao % 1000000, NUMERO_SERIE,
             numero, data, hora, nova[43], caixa);
    acrescentar(&cfe, emitente, strlen(emitente));
    escrever(&cfe, "</emit><dest>");
    if (ultimoDocDest[0])
        escrever(&cfe, "<%s>%s</%s>", strlen(ultimoDocDest) == 14 ? "CNPJ" : "CPF", ultimoDocDest,
                 strlen(ultimoDocDest) == 14 ? "CNPJ" : "CPF");
    escrever(&cfe, "</dest><total><vCFe>%s</vCFe></total></infCFe></CFeCanc>", ultimoValor);

    numeroCFe = numero;
    ultimaChave[0] = '\0';
    Texto b64 = { 0 }, qr = { 0 }, a = { 0 };
    base64(&b64, cfe.s, cfe.n);
    escrever(&a, "%s%s%s%s", nova, data, hora, ultimoValor);
    base64(&qr, a.s, a.n);
    responder("CancelarUltimaVenda", sessao, "07000|0000|Cupom cancelado com sucesso + conteudo CF-e-SAT cancelado.|0000||");
    completar(b64.s);
    escrever(&retorno, "|%s%s|CFe%s|%s|%s|%s", data, hora, nova, ultimoValor, ultimoDocDest, qr.s);
    completar("");
    free(cfe.s);
    free(b64.s);
    free(qr.s);
    free(a.s);
    return retorno.s;
}

const char *ConsultarSAT(int sessao)
{
    return responder("ConsultarSAT", sessao, "08000|SAT em operacao|0000|");
}

const char *ConsultarStatusOperacional(int sessao, const char *codigo)
{
    if (codigoInvalido(codigo))
        return responder("ConsultarStatusOperacional", sessao, "10001|%s|0000|", mensagemCodigo());
    return responder("ConsultarStatusOperacional", sessao,
                     "10000|Resposta com Sucesso|0000||NSERIE=%s;ESTADO_OPERACAO=%s;CNPJ=%s;ULTIMO_CFe=%06d;ULTIMA_CHAVE=%s",
                     NUMERO_SERIE, bloqueado ? "BLOQUEADO" : "DESBLOQUEADO", cnpjContribuinte, numeroCFe, ultimaChave);
}

const char *ConsultarNumeroSessao(int sessao, const char *codigo, int consultada)
{
    if (codigoInvalido(codigo))
        return responder("ConsultarNumeroSessao", sessao, "11001|%s|0000|", mensagemCodigo());
    if (consultada != ultimaSessao)
        return responder("ConsultarNumeroSessao", sessao, "11003|Sessao nao existe|0000|");
    /* devolve o retorno da sessão consultada */
    retorno.n = 0;
    acrescentar(&retorno, ultimoRetorno.s, ultimoRetorno.n);
    return retorno.s;
}

const char *ConfigurarInterfaceDeRede(int sessao, const char *codigo, const char *configuracao)
{
    if (codigoInvalido(codigo))
        return responder("ConfigurarInterfaceDeRede", sessao, "12001|%s|0000|", mensagemCodigo());
    if (configuracao == NULL || !strstr(configuracao, "<config>"))
        return responder("ConfigurarInterfaceDeRede", sessao, "12003|Dados de configuracao invalidos|0000|");
    return responder("ConfigurarInterfaceDeRede", sessao, "12000|Rede Configurada|0000|");
}

const char *AssociarAssinatura(int sessao, const char *codigo, const char *cnpjDesenv, const char *assinatura)
{
    if (codigoInvalido(codigo))
        return responder("AssociarAssinatura", sessao, "13001|0000|%s|0000|", mensagemCodigo());
    if (!soDigitos(cnpjDesenv, 14) || assinatura == NULL || *assinatura == '\0')
        return responder("AssociarAssinatura", sessao, "13002|0000|Erro na vinculacao do AC|0000|");
    return responder("AssociarAssinatura", sessao, "13000|0000|Assinatura do AC Registrada|0000|");
}

const char *AtualizarSoftwareSAT(int sessao, const char *codigo)
{
    if (codigoInvalido(codigo))
        return responder("AtualizarSoftwareSAT", sessao, "14001|%s|0000|", mensagemCodigo());
    return responder("AtualizarSoftwareSAT", sessao, "14000|Software atualizado com sucesso|0000|");
}

const char *ExtrairLogs(int sessao, const char *codigo)
{
    if (codigoInvalido(codigo))
        return responder("ExtrairLogs", sessao, "15001|%s|0000|", mensagemCodigo());
    Texto b64 = { 0 };
    base64(&b64, registro.s ? registro.s : "", registro.n);
    responder("ExtrairLogs", sessao, "15000|Transferencia completa|0000||");
    completar(b64.s);
    free(b64.s);
    return retorno.s;
}

const char *BloquearSAT(int sessao, const char *codigo)
{
    if (codigoInvalido(codigo))
        return responder("BloquearSAT", sessao, "16001|%s|0000|", mensagemCodigo());
    bloqueado = 1;
    return responder("BloquearSAT", sessao, "16000|Equipamento SAT bloqueado com sucesso|0000|");
}

const char *DesbloquearSAT(int sessao, const char *codigo)
{
    if (codigoInvalido(codigo))
        return responder("DesbloquearSAT", sessao, "17001|%s|0000|", mensagemCodigo());
    bloqueado = 0;
    return responder("DesbloquearSAT", sessao, "17000|Equipamento SAT desbloqueado com sucesso|0000|");
}

const char *TrocarCodigoDeAtivacao(int sessao, const char *codigo, int opcao, const char *novo, const char *confirmacao)
{
    if (codigoInvalido(codigo))
        return responder("TrocarCodigoDeAtivacao", sessao, "18001|%s|0000|", mensagemCodigo());
    if (novo == NULL || confirmacao == NULL || strcmp(novo, confirmacao) != 0 || strlen(novo) < 6 || strlen(novo) > 32)
        return responder("TrocarCodigoDeAtivacao", sessao, "18002|Codigo de ativacao novo invalido ou diferente da confirmacao|0000|");
    snprintf(codigoAtivacao, sizeof codigoAtivacao, "%s", novo);
    return responder("TrocarCodigoDeAtivacao", sessao, "18000|Codigo de ativacao alterado com sucesso|0000|");
}
